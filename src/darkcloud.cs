/*
 * Toggles a Spine cloud between two states. Each changeState call flips stateOn and plays the
 * one-shot Force or Force_off clip on track 0, using the _big variants when Bigcloud is set. A
 * handler on the animation state then waits for an end_force event and switches to the looping
 * on-idle clip.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class darkcloud : MonoBehaviour
{
	public bool Bigcloud;
	public bool stateOn;
	[SpineAnimation]
	public string Idle_off;
	[SpineAnimation]
	public string Idle_on;
	[SpineAnimation]
	public string Idle_on_big;
	[SpineAnimation]
	public string Force;
	[SpineAnimation]
	public string Force_big;
	[SpineAnimation]
	public string Force_off;
	[SpineAnimation]
	public string Force_off_big;
	SkeletonAnimation skeletonAnimation;
	public Spine.AnimationState spineAnimationState;
	// Use this for initialization
	void Start ()
	{
		skeletonAnimation = GetComponent<SkeletonAnimation> ();
		// changeState uses this state, so it must not run before Start.
		spineAnimationState = skeletonAnimation.state;
	}

	public void changeState ()
	{
		if (Bigcloud) {
			if (stateOn) {
				spineAnimationState.SetAnimation (0, Force_off_big, false);
				stateOn = false;
			} else {
				spineAnimationState.SetAnimation (0, Force_big, false);
				stateOn = true;
			}
		} else {
			if (stateOn) {
				spineAnimationState.SetAnimation (0, Force_off, false);
				stateOn = false;
			} else {
				spineAnimationState.SetAnimation (0, Force, false);
				stateOn = true;
			}
		}
		// The handler is taken off before it is added, so each "end_force" event runs evenSkeleton once.
		spineAnimationState.Event -= new Spine.AnimationState.TrackEntryEventDelegate (evenSkeleton);
		spineAnimationState.Event += new Spine.AnimationState.TrackEntryEventDelegate (evenSkeleton);
	}

	/// <summary>
	/// Reacts to every end_force event, whichever clip fired it, by looping Idle_on or Idle_on_big.
	/// </summary>
	void evenSkeleton (TrackEntry entry, Spine.Event e)
	{
		if (e.Data.Name == "end_force") {
			if (Bigcloud) {
				spineAnimationState.SetAnimation (0, Idle_on_big, true);
			} else {
				spineAnimationState.SetAnimation (0, Idle_on, true);
			}
		}
	}
}
