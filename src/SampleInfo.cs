//--------------------------------------------
//  SampleInfo.cs
//
//  Holder of OnGUI function to print required
//  explanatory text for each example scene
//
//--------------------------------------------
using UnityEngine;

/// <summary>
/// Draws the demo text and a button that opens the library site in a browser.
/// </summary>
public class SampleInfo : MonoBehaviour {

	void OnGUI()
	{
		GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
		// The label and button share one row between the Begin and End calls.
		GUILayout.BeginHorizontal();
		GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
		if(GUILayout.Button("http://itween.pixelplacement.com")){
			Application.OpenURL("http://itween.pixelplacement.com");
		}
		GUILayout.EndHorizontal();
	}
}
