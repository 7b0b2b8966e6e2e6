/*
 * Flies this object along a curved path to the object named Target_Icon, then plays its DOTween
 * animation. Start finds the target and launches the coroutine, which reparents to the grandparent
 * and increments mainscript's TargetCounter2 before moving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SmoothMove : MonoBehaviour
{
    Transform Target_Icon;

    void Start()
    {
        Target_Icon = GameObject.Find("Target_Icon").transform;
        StartCoroutine(StartMove());
    }

    IEnumerator StartMove()
    {
        transform.SetParent(transform.parent.parent);
        
        mainscript.Instance.TargetCounter2++;
        // The curves map progress 0 to 0.5 onto start-to-target, and the extra Y key at 0.2, one
        // unit below the start, makes the path dip first. Past 0.5 the curves hold the target
        // value until progress reaches 1.
        AnimationCurve curveX = new AnimationCurve(new Keyframe(0, transform.position.x), new Keyframe(0.5f, Target_Icon.position.x));
        AnimationCurve curveY = new AnimationCurve(new Keyframe(0, transform.position.y), new Keyframe(0.5f, Target_Icon.position.y));
        curveY.AddKey(0.2f, transform.position.y - 1);
        float startTime = Time.time;
        float speed = 0.4F;
        float distCovered = 0;
        
        while (distCovered < 1)
        {
            // Progress grows by 0.4 per second, so the loop takes 2.5 s and the target is reached
            // after 1.25 s.
            distCovered = (Time.time - startTime) * speed;

            transform.position = new Vector3(curveX.Evaluate((distCovered)), curveY.Evaluate(distCovered), 0);

            yield return new WaitForEndOfFrame();
        }

        GetComponent<DOTweenAnimation>().DOPlayForward();
    }
}
