/*
 * Draws a horizontal line from x -8 to 8 at a height chosen from the camera's orthographic size.
 * Callers can shorten it evenly from both ends or restore its full width. Start caches the
 * LineRenderer, so it must run before UpdateLine or ResetLine.
 */
using UnityEngine;

public class RemainLine : MonoBehaviour
{
    LineRenderer line;

    // Start is called before the first frame update
    void Start()
    {
        line = GetComponent<LineRenderer>();
        // Only sizes 5 and 6 are handled. Any other size leaves the object where the scene placed
        // it.
        if (Camera.main.orthographicSize == 5)
        {
            transform.position = Vector3.zero + Vector3.up * 5.8f;
        }
        else if (Camera.main.orthographicSize == 6)
        {
            transform.position = Vector3.zero + Vector3.up * 6.7f;
        }

        line.SetPosition(0, new Vector3(-8, transform.position.y, 0));
        line.SetPosition(1, new Vector3(8, transform.position.y, 0));
        
        
    }

    public void UpdateLine(float step)
    {
        // Each end moves inward by half of step, so the total length shrinks by step. A step of 4
        // gives -6 to 6, and a step over 16 makes the ends cross.
        line.SetPosition(0, new Vector3(-8+step/2, transform.position.y, 0));
        line.SetPosition(1, new Vector3(8-step/2, transform.position.y, 0));
    }


    public void ResetLine()
    {
        line.SetPosition(0, new Vector3(-8, transform.position.y, 0));
        line.SetPosition(1, new Vector3(8, transform.position.y, 0));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
