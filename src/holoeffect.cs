/*
 * When enabled, plays a sound if sound is on and moves the object to posTarget over one second. On
 * arrival it tells mainscript to fill a holo slot picked by its name, then destroys itself a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class holoeffect : MonoBehaviour {
	public Vector2 posTarget;
	[HideInInspector]
	public Vector2 posStart;
	// Use this for initialization
	void OnEnable () {
		if(game_controller.current.sound){
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.Itemfree_tapped);
		}
		iTween.MoveTo(gameObject, iTween.Hash("x",posTarget.x,"y",posTarget.y,"islocal",true,"time",1,"looptype",
			"none","easetype", iTween.EaseType.easeInBack,"onComplete","endmove","onCompleteTarget",gameObject));
	}
	void endmove(){
		StartCoroutine("delay");
	}
	IEnumerator delay(){
		// The checks are independent, so a name holding two colors calls fullholo twice.
		if(name.Contains("blue")){
			mainscript.Instance.fullholo(0);
		}
		if(name.Contains("green")){
			mainscript.Instance.fullholo(1);
		}
		if(name.Contains("red")){
			mainscript.Instance.fullholo(2);
		}
		if(name.Contains("yellow")){
			mainscript.Instance.fullholo(3);
		}
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
}
