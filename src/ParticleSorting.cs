using UnityEngine;

public class ParticleSorting : MonoBehaviour {

    public int sortingOrder = 1;

	// Use this for initialization
	void Start () {
        // Puts particles on sorting layer ID 2 at the inspector-set order.
        transform.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerID = 2;
        transform.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortingOrder;

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
