/*
 * Plays a random looping Spine animation on a character and picks a new one every few seconds.
 * Start reads the animation state and schedules change. change uses ID to pick one of six
 * changeState methods. Each of those rolls 0 to 2 and sets the matching dut_xich, khoc or nhay_mat
 * clip on track 0, replacing the current one.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class targetanimation : MonoBehaviour
{
	/// <summary>
	/// Values 1 to 6 select the clip set; any other value makes change do nothing.
	/// </summary>
	public int ID;
	/// <summary>
	/// The last roll of a changeState method: 0, 1 or 2.
	/// </summary>
	int stateID;
	[SpineAnimation]
	public string dut_xich_do;
	[SpineAnimation]
	public string dut_xich_vang;
	[SpineAnimation]
	public string dut_xich_xanhla;
	[SpineAnimation]
	public string dut_xich_xanhlam;
	[SpineAnimation]
	public string dut_xich_tim;
	[SpineAnimation]
	public string dut_xich_hong;
	[SpineAnimation]
	public string khoc_do;
	[SpineAnimation]
	public string khoc_vang;
	[SpineAnimation]
	public string khoc_xanhla;
	[SpineAnimation]
	public string khoc_xanhlam;
	[SpineAnimation]
	public string khoc_tim;
	[SpineAnimation]
	public string khoc_hong;
	[SpineAnimation]
	public string nhay_mat_do;
	[SpineAnimation]
	public string nhay_mat_vang;
	[SpineAnimation]
	public string nhay_mat_xanhla;
	[SpineAnimation]
	public string nhay_mat_xanhlam;
	[SpineAnimation]
	public string nhay_mat_tim;
	[SpineAnimation]
	public string nhay_mat_hong;
	SkeletonAnimation skeletonAnimation;
	public Spine.AnimationState spineAnimationState;
	// Use this for initialization
	void Start ()
	{
		skeletonAnimation = GetComponent<SkeletonAnimation> ();
		spineAnimationState = skeletonAnimation.state;
		// The interval is drawn once per object: the integer Random.Range gives 3, 4 or 5 seconds,
		// and the first change runs at once.
		InvokeRepeating ("change", 0, Random.Range (3, 6));
	}

	void change ()
	{
		// IDs 1 to 6 map to blue, green, red, yellow, violet and pink, in that order.
		switch (ID) {
		case 1:
			changeState_Blue ();
			break;
		case 2:
			changeState_Green ();
			break;
		case 3:
			changeState_red ();
			break;
		case 4:
			changeState_yellow ();
			break;
		case 5:
			changeState_violet ();
			break;
		case 6:
			changeState_pink ();
			break;
		}
	}

	void changeState_Blue ()
	{
		// The integer Random.Range excludes the top value, so the three cases are equally likely.
		stateID = Random.Range (0, 3);
		switch (stateID) {
		case 0:
			spineAnimationState.SetAnimation (0, dut_xich_xanhlam, true);
			break;
		case 1:
			spineAnimationState.SetAnimation (0, khoc_xanhlam, true);
			break;
		case 2:
			spineAnimationState.SetAnimation (0, nhay_mat_xanhlam, true);
			break;
		}
	}

	void changeState_Green ()
	{
		
		stateID = Random.Range (0, 3);
		switch (stateID) {
		case 0:
			spineAnimationState.SetAnimation (0, dut_xich_xanhla, true);
			break;
		case 1:
			spineAnimationState.SetAnimation (0, khoc_xanhla, true);
			break;
		case 2:
			spineAnimationState.SetAnimation (0, nhay_mat_xanhla, true);
			break;
		}
	}

	void changeState_red ()
	{
		stateID = Random.Range (0, 3);
		switch (stateID) {
		case 0:
			spineAnimationState.SetAnimation (0, dut_xich_do, true);
			break;
		case 1:
			spineAnimationState.SetAnimation (0, khoc_do, true);
			break;
		case 2:
			spineAnimationState.SetAnimation (0, nhay_mat_do, true);
			break;
		}
	}

	void changeState_yellow ()
	{
		stateID = Random.Range (0, 3);
		switch (stateID) {
		case 0:
			spineAnimationState.SetAnimation (0, dut_xich_vang, true);
			break;
		case 1:
			spineAnimationState.SetAnimation (0, khoc_vang, true);
			break;
		case 2:
			spineAnimationState.SetAnimation (0, nhay_mat_vang, true);
			break;
		}
	}

	void changeState_violet ()
	{
		stateID = Random.Range (0, 3);
		switch (stateID) {
		case 0:
			spineAnimationState.SetAnimation (0, dut_xich_tim, true);
			break;
		case 1:
			spineAnimationState.SetAnimation (0, khoc_tim, true);
			break;
		case 2:
			spineAnimationState.SetAnimation (0, nhay_mat_tim, true);
			break;
		}
	}

	void changeState_pink ()
	{
		// Same pattern as the other colors, using the _hong clips.
		stateID = Random.Range (0, 3);
		switch (stateID) {
		case 0:
			spineAnimationState.SetAnimation (0, dut_xich_hong, true);
			break;
		case 1:
			spineAnimationState.SetAnimation (0, khoc_hong, true);
			break;
		case 2:
			spineAnimationState.SetAnimation (0, nhay_mat_hong, true);
			break;
		}
	}
}
