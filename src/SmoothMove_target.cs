/*
 * Sends a Spine character to a random free slot among the children of the "target_pos" object,
 * then cycles its animations. Start picks a slot index not yet flagged in mainscript's stt_pos,
 * claims it, reparents under "baby_group" and starts the flight coroutine. After landing, change
 * runs every 5 s and starts changeState, which waits 3 s and then sets one of three looping
 * animations. FixedUpdate watches GamePlay's status. Win or game over stops the cycle and plays
 * the matching animation, and WaitAfterClose restarts the cycle. winstt records which side of that
 * toggle the character is on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

public class SmoothMove_target : MonoBehaviour
{
    private Transform target_pos; private int numb;
    [SpineAnimation] public string flyAnimation;
    [SpineAnimation] public string idleAnimation;
    [SpineAnimation] public string winAnimation;
    [SpineAnimation] public string moveAnimation;
    [SpineAnimation] public string loseAnimation;
    SkeletonAnimation skeletonAnimation;
    public Spine.AnimationState spineAnimationState;
    private int StateID;
    bool winstt=true;
    void Start()
    {
        
        int tries = 0;
        // The loop makes at most 31 random draws in 0 to 33, since the int upper bound is
        // exclusive. After that it exits with the last draw, even if that slot is already flagged.
        do
        {
            tries++;

            numb = Random.Range(0, 34);
            if (tries > 30)
            {
                break;
            }
        }while(mainscript.Instance.stt_pos[numb]);
        
        mainscript.Instance.stt_pos[numb] = true;

        target_pos = GameObject.FindGameObjectWithTag("target_pos").transform.GetChild(numb);
        transform.SetParent( GameObject.FindGameObjectWithTag("baby_group").transform);
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        spineAnimationState = skeletonAnimation.state;
        StartCoroutine(StartMove());
    }

    IEnumerator StartMove()
    {
        GetComponent<MeshRenderer>().sortingOrder = 12;

        AnimationCurve curveX = new AnimationCurve(new Keyframe(0, transform.position.x), new Keyframe(0.5f, target_pos.position.x));
        AnimationCurve curveY = new AnimationCurve(new Keyframe(0, transform.position.y), new Keyframe(0.5f, target_pos.position.y));
        curveY.AddKey(0.2f, transform.position.y-1);
        float startTime = Time.time;
        // Longer flights get a slower progress rate. Under 5 units it is 0.25 per second (4 s in
        // all), under 7 units 0.2, otherwise 0.18 (about 5.6 s). The curves reach the target at
        // progress 0.5.
        float distan = Vector3.Distance(transform.position, target_pos.transform.position);
        
        float speed;
        if (distan<5)
        {
            speed = 0.25F;

        }
        else if(distan<7)
        {
            speed = 0.2F;
        }
        else
        {
            speed = 0.18F;
        }

        float distCovered = 0;
        spineAnimationState.SetAnimation(0, flyAnimation, false);

        // The fly animation plays at 0.36 speed during the flight and is restored to 1 on landing.
        skeletonAnimation.timeScale = 0.36f;
        while (distCovered < 1)
        {
            distCovered = (Time.time - startTime) * speed;

            transform.position = new Vector3(curveX.Evaluate(distCovered), curveY.Evaluate(distCovered), 0);

            // The loop leaves early only if the position equals the target exactly. Otherwise it
            // runs until progress reaches 1.
            if (Vector3.Distance(transform.position, target_pos.position) == 0)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        
        GetComponent<MeshRenderer>().sortingLayerID = 0;
        // The sorting order comes from the slot index, so slot 20 gets 5 and higher slots draw
        // above lower ones.
        GetComponent<MeshRenderer>().sortingOrder = numb - 15;
        skeletonAnimation.timeScale = 1;
        spineAnimationState.SetAnimation(0, winAnimation, true);
        // The animation cycle starts only if the game is still running when the character lands.
        if (GamePlay.Instance.GameStatus == GameState.Running)
        {
            InvokeRepeating("change", 0, 5.0f);
        }
    }

    void change()
    {
        StartCoroutine(changeState());
    }

    IEnumerator changeState()
    {
        // The int overload gives 0, 1 or 2, one for each case below.
        StateID = UnityEngine.Random.Range(0, 3);
        yield return new WaitForSeconds(3);
        switch (StateID)
        {
            case 0:
                spineAnimationState.SetAnimation(0, idleAnimation, true);
                break;
            case 1:
                spineAnimationState.SetAnimation(0, moveAnimation, true);
                break;
            case 2:
                spineAnimationState.SetAnimation(0, winAnimation, true);
                break;
        }
        
    }

    private void FixedUpdate()
    {
        // Characters currently playing "bay1" are excluded from both the win and the game-over
        // switch.
        if(GamePlay.Instance.GameStatus == GameState.Win && winstt && skeletonAnimation.AnimationName!="bay1")
        {
            CancelInvoke("change");
            StopAllCoroutines();
            spineAnimationState.SetAnimation(0, winAnimation, true);
            winstt = false;
        }
        if (GamePlay.Instance.GameStatus == GameState.GameOver && winstt && skeletonAnimation.AnimationName != "bay1")
        {
            CancelInvoke("change");
            StopAllCoroutines();
            spineAnimationState.SetAnimation(0, loseAnimation, true);
            winstt = false;
        }
        if (GamePlay.Instance.GameStatus == GameState.WaitAfterClose && !winstt)
        {
            spineAnimationState.SetAnimation(0, winAnimation, true);
             InvokeRepeating("change", 0, 5.0f);

            winstt = true;
        }
    }
}
