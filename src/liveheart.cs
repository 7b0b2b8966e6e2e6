using UnityEngine;

/// <summary>
/// Turns on one heart per remaining life, using the first N children.
/// </summary>
public class liveheart : MonoBehaviour
{

	// Use this for initialization
	void OnEnable ()
	{
		countheart ();
	}

	void countheart ()
	{
		// Hearts above Lifes are not reset, and more lives than children would throw.
		for (int i = 0; i < InitScriptName.InitScript.Lifes; i++) {
			transform.GetChild (i).GetChild (1).gameObject.SetActive (false);
			transform.GetChild (i).GetChild (0).gameObject.SetActive (true);
			
		}
	}
}
