using UnityEngine;

/// <summary>
/// Object pool whose inactive children are the free objects.
/// </summary>
public class pool : MonoBehaviour
{
	public GameObject PooledPrefab;	// prefab of the object you want to pool
	public int pooledAmount;		// number of copies that should reside in the script
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < pooledAmount; i++) {
			GameObject obj = Instantiate (PooledPrefab);
			obj.transform.parent = transform;
			obj.SetActive (false);
		}
	}
	public GameObject getObject ()
	{
		if (transform.childCount != 0) {
			// The object returned stays a child until the caller reparents it; otherwise the same
			// object comes back every time.
			return transform.GetChild (0).gameObject;
		}
		// Objects made once the pool is empty are not parented to the pool.
		GameObject obj = Instantiate (PooledPrefab);
		return obj;
	}
    public void removeObject(GameObject obj){
        obj.SetActive(false);
        obj.transform.parent = transform;
    }
}
