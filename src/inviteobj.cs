using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Facebook.MiniJSON;

/// <summary>
/// One invite row holding a friend id and the avatar URL it loads on enable.
/// </summary>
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
		WWW a = new WWW (url);
		yield return a;
		// If no texture came back, the row keeps its default avatar.
		if (a.texture != null)
			transform.GetChild (0).GetComponent<Image> ().sprite = Sprite.Create (a.texture, new Rect (0, 0, a.texture.width, a.texture.height), new Vector2 (0, 0));

	}
}
