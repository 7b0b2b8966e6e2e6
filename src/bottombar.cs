/*
 * Widens the bar for each of the four LevelData.Boost slots that is not -1 and shows the child
 * icon at that slot's value.
 */
using UnityEngine;

public class bottombar : MonoBehaviour {


    public void resizebottombar()
    {
        for (int i = 0; i < 4; i++)
        {
            if (LevelData.Boost[i] != -1)
            {
                // The first boost adds 220 and each later one adds 160, so three boosts from width
                // 0 give 540.
                if (transform.GetComponent<RectTransform>().sizeDelta.x == 0)
                {
                    transform.GetComponent<RectTransform>().sizeDelta += new Vector2(220, 0);
                }
                else
                {
                    transform.GetComponent<RectTransform>().sizeDelta += new Vector2(160, 0);
                }
                transform.GetChild(0).GetChild(LevelData.Boost[i]).gameObject.SetActive(true);
            }
        }
    }
}
