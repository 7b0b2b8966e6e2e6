using UnityEngine;

public class Slot : MonoBehaviour {

    /// <summary>
    /// Set in the inspector; this class itself never reads it.
    /// </summary>
    public string id;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
