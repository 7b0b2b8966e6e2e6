/*
 * Shows the level number parsed from the parent's name (Level12 gives 12) and shifts the text by
 * 0.05 units for some numbers.
 */
using UnityEngine;

public class MapLevelNumber : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().sortingLayerID = 1;
        GetComponent<Renderer>().sortingOrder = 1;
        int n = int.Parse(transform.parent.name.Replace("Level", string.Empty));
        GetComponent<TextMesh>().text = string.Empty + n;

        if (n >= 10) transform.position += Vector3.left * 0.05f;
        // 11 is moved left and then right, so it ends where it started.
        if (n == 1 || n == 11)
            transform.position += Vector3.right * 0.05f;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
