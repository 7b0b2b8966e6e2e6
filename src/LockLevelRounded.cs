/*
 * Smoothly rotates this object about the view axis in response to a ball position. Rotate computes
 * a target rotation, and Update eases toward it each frame.
 */
using UnityEngine;
using DG.Tweening;

public class LockLevelRounded : MonoBehaviour
{
    public static LockLevelRounded Instance;

    private Vector3 dir;
    private Vector3 ballPos;
    private float angle;
    private Quaternion newRot;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        newRot = Quaternion.identity;
    }

    public void Rotate(Vector3 _dir, Vector3 _ballPos)
    {
        // The _dir argument is overwritten with the catapult's position, so only _ballPos from the
        // caller is used.
        _dir = mainscript.Instance.boxCatapult.GetComponent<Grid>().transform.position;

        // The angle between the catapult-to-ball and ball-to-object directions is quartered, so 40
        // degrees gives 10. The sign flips when the ball lies to the right. The result is added
        // onto the current rotation, so repeated calls accumulate.
        angle = Vector2.Angle(_dir - _ballPos, _ballPos - transform.position) / 4;
        if (transform.position.x < _ballPos.x)
            angle *= -1;

        newRot = transform.rotation * Quaternion.AngleAxis(angle, Vector3.back);
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.rotation != newRot)
        {
            // Using Time.deltaTime as the lerp factor closes a fraction of the remaining gap each
            // frame, so the rotation approaches newRot gradually.
            transform.rotation = Quaternion.Lerp(transform.rotation, newRot, Time.deltaTime);
        }
    }
}
