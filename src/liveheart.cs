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
		// Hearts above Lifes are put out, and lives beyond the children show no heart.
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).GetChild (1).gameObject.SetActive (i >= InitScriptName.InitScript.Lifes);
			transform.GetChild (i).GetChild (0).gameObject.SetActive (i < InitScriptName.InitScript.Lifes);
			
		}
	}
}
