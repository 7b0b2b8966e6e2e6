/*
 * Moves this object from startPoint toward nextPoint at 2 units per second and snaps it back to
 * startPoint on arrival, so it loops along one segment. It hides its sprite when the two points
 * are equal, and Start places it at DrawLine's first waypoint.
 */
using UnityEngine;

public class LinePoint : MonoBehaviour
{
    private int nextWayPoint;
    public Vector2 startPoint;
    public Vector2 nextPoint;
    private float speed = 2.0f;

    private void Start()
    {
        transform.position = DrawLine.waypoints[0];
        nextWayPoint = nextWayPoint + 1;
    }

    private void FixedUpdate()
    {
        if (startPoint == nextPoint)
        {
            GetComponent<SpriteRenderer>().enabled = false;
           
        }


        // Time.deltaTime inside FixedUpdate returns the fixed step, so movement advances per
        // physics tick.
        transform.position = Vector3.MoveTowards(transform.position, nextPoint, speed * Time.deltaTime);
        if ((Vector2)transform.position == nextPoint)
        {
            nextWayPoint = 0;
            transform.position = startPoint;
        }
    }



}
