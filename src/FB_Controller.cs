using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's Facebook controller, with only what the invite list uses; the Facebook SDK and its
/// sign-in are not here.
/// </summary>
public class FB_Controller : MonoBehaviour
{
    public List<string> listIdchoose = new List<string>();
}
