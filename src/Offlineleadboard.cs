/*
 * Shows the saved score of the open level while enabled and blanks it when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Offlineleadboard : MonoBehaviour {

    private Text label;

	// Use this for initialization
    void OnEnable()
    { 
        label = transform.Find("Slot").Find("Score").GetComponent<Text>();
   
        // OpenLevel 3 reads key Score3; an unset key gives 0.
        label.text = "" + PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("OpenLevel"));
    }

    void OnDisable() 
    {
        label.text = string.Empty;
    }
}
