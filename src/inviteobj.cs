/*
 * One invite row holding a friend id and an avatar url. Enabling it downloads the avatar, and
 * clicking it makes the tagged invite popup recount the chosen ids.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class inviteobj : MonoBehaviour
{
	[HideInInspector]
	public string id;
	[HideInInspector]
	public string url;

	public void click ()
	{
		GameObject.FindGameObjectWithTag ("invite").GetComponent<invitePop> ().checkingall ();
	}

	void OnEnable ()
	{
		StartCoroutine (getAVT ());
	}

	public IEnumerator getAVT ()
	{
		WWW avatar = new WWW (url);
		yield return avatar;
		// The sprite covers the whole texture with a bottom-left pivot.
		if (avatar.texture != null)
			transform.GetChild (0).GetComponent<Image> ().sprite = Sprite.Create (avatar.texture, new Rect (0, 0, avatar.texture.width, avatar.texture.height), new Vector2 (0, 0));

	}
}
