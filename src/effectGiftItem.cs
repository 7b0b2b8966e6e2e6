/*
 * When enabled, flies a gift item from its local start to posTarget, waits, and plays a sound if
 * sound is on. It then puts the item back and hides its parent, so the next enable starts from the
 * same spot.
 */
using UnityEngine;
using System.Collections;

public class effectGiftItem : MonoBehaviour {
	public Vector2 posTarget;
	Vector2 posStart;
	// Use this for initialization
	void OnEnable () {
		posStart = transform.localPosition;
		iTween.MoveTo(gameObject, iTween.Hash("x",posTarget.x,"y",posTarget.y,"islocal",true,"delay",0.5,"time",1,"looptype",
			"none","easetype", iTween.EaseType.easeInOutBack,"onComplete","endmove","onCompleteTarget",gameObject));
	}
	void endmove(){
		StartCoroutine("delay");
	}
	IEnumerator delay(){
		yield return new WaitForSeconds(0.5f);
		if(game_controller.current.sound){
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.Itemfree_tapped);
		}
		yield return new WaitForSeconds(1.5f);
		transform.localPosition = posStart;
		transform.parent.gameObject.SetActive(false);
	}
}
