/*
 * Moves this object to the object tagged arrow, adds limitmovePlus to LevelData.LimitAmount, and
 * tells every Box-tagged Grid to add or remove a limit ball. It then shrinks to zero and destroys
 * itself. The steps are chained through iTween onComplete callbacks: endmove runs after the move,
 * and delay runs after the shrink.
 */
using UnityEngine;

public class SmootPlusLimit : MonoBehaviour {

    public int limitmovePlus;

    private GameObject[] Boxs;

	// Use this for initialization
	void Start () {
        transform.SetParent(transform.parent.parent);
        transform.localScale = new Vector2(1.5f,1.5f);
        GameObject arrow = GameObject.FindGameObjectWithTag("arrow");
        iTween.MoveTo(gameObject, iTween.Hash("x", arrow.transform.position.x, "y", arrow.transform.position.y, "time", 1.0f, "delay", 0.3f, "looptype", "none", "easetype", iTween.EaseType.easeInOutQuad, "onComplete", "endmove", "onCompleteTarget", gameObject));
	}


    void endmove()
    {
        // Zero counts as a decrease: LimitAmount stays the same, but every Grid still gets
        // SubLimitBall.
        if (limitmovePlus > 0)
        {
            LevelData.LimitAmount += limitmovePlus;
            changeLimitball(true);
        }
        else
        {
            LevelData.LimitAmount += limitmovePlus;
            changeLimitball(false);
        }

        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "delay", 0.3f, "looptype", "none", "easetype", iTween.EaseType.easeInOutQuad, "onComplete", "delay", "onCompleteTarget", gameObject));
    }


    void delay()
    {
        Destroy(gameObject);
    }


    void changeLimitball(bool plus)
    {
        // Each Grid is called once, whatever the size of limitmovePlus.
        Boxs = GameObject.FindGameObjectsWithTag("Box");
        foreach (GameObject Box in Boxs)
        {
            if (plus)
            {
                Box.GetComponent<Grid>().PlusLimitBall();
            }
            else
            {
                Box.GetComponent<Grid>().SubLimitBall();
            }
        }
    }
}
