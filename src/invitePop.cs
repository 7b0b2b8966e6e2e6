/*
 * Builds and tracks a friend invite list. CreateOBJ adds one row per friend, and each row's third
 * child is its checkbox. checkingall rebuilds FB_Controller.listIdchoose from the checked rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class invitePop : MonoBehaviour
{
	public GameObject Prefab;
	public Transform groupfriends;
	public Toggle checkalltoggle;
	[HideInInspector]
	public int count;
	public GameObject FacbookOBJ;

	public void clickcheckall ()
	{
		checkall (!checkalltoggle.isOn);
	}

	void checkall (bool isOn)
	{
		foreach (Transform row in groupfriends) {
			row.GetChild(2).GetComponent<Toggle>().isOn = isOn;
		}
	}

	public void checkingall ()
	{
		bool check = true;
		FacbookOBJ.GetComponent<FB_Controller> ().listIdchoose.Clear ();
		foreach (Transform row in groupfriends) {
			if (!row.GetChild(2).GetComponent<Toggle>().isOn) {
				check = false;
			} else {
				FacbookOBJ.GetComponent<FB_Controller> ().listIdchoose.Add (row.GetComponent<inviteobj> ().id);
			}
		}
		// The master toggle is on only when every row is checked, including when the list is
		// empty.
		checkalltoggle.isOn = check;
	}

	public void CreateOBJ (string url, string name ,string ID)
	{
		
		count++;
		GameObject OBJ = Instantiate (Prefab);
		OBJ.GetComponent<inviteobj> ().url = url;
		OBJ.GetComponent<inviteobj> ().id = ID;
		OBJ.transform.GetChild (1).GetComponent<Text> ().text = name;
		OBJ.transform.parent = groupfriends;
		// Reparenting through transform.parent keeps world scale, so local scale is reset to 1.
		OBJ.transform.localScale =  new Vector3(1,1,1);
	}

	void OnEnable ()
	{
		// The height fits the rows: 4 friends give 420.
		groupfriends.GetComponent<RectTransform> ().sizeDelta = new Vector2 (818, count * 105);
	
	}
}
