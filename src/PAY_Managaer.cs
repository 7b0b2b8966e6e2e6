using UnityEngine;

/// <summary>
/// Shop prices, set in the inspector; billing itself is not here.
/// </summary>
public class PAY_Managaer : MonoBehaviour
{
    public int[] price;
}
