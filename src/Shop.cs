using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class Shop : MonoBehaviour
{
	public Transform Group;


	[HideInInspector]
	public bool Push;
	int[] basePrice;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

    void OnEnable()
    {

        // On sale, each price rises by proportion percent, cut to int: 99 at 15 gives 113. The raise is
        // taken from the prices as first set, so that opening the shop again raises nothing more.
        if (game_controller.current.sale == 1)
        {
            if (basePrice == null) basePrice = (int[])GetComponent<PAY_Managaer>().price.Clone();
            // Group's first child is skipped; child i uses price[i-1].
            for (int i = 1; i < Group.childCount; i++)
            {
                // แก้ไขจำนวนเงินที่จะขาย
                GetComponent<PAY_Managaer>().price[i-1] = (int)(basePrice[i - 1] * (1f + game_controller.current.proportion / 100f));

                Group.GetChild(i).GetChild(2).gameObject.SetActive(false);

                // Child 3 shows the sale percent and the raised price.
                Group.GetChild(i).GetChild(3).GetChild(0).GetComponent<TextMeshProUGUI>().text = game_controller.current.proportion.ToString();
                Group.GetChild(i).GetChild(3).GetChild(2).GetComponent<TextMeshProUGUI>().text = GetComponent<PAY_Managaer>().price[i - 1].ToString();

                Group.GetChild(i).GetChild(3).gameObject.SetActive(true);
                
            }
        }
    }
}
