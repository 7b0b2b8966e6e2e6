using UnityEngine;

public class game_controller : MonoBehaviour
{
    public static game_controller current;

    public bool sound;
    public bool music;
    /// <summary>
    /// 1 while a sale is on; prices then rise by proportion percent.
    /// </summary>
    public int sale;
    public int proportion;
    public int current_level;

    void Awake()
    {
        current = this;
    }
}
