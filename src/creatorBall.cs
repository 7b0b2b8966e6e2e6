using UnityEngine;

public class creatorBall : MonoBehaviour
{
    /// <summary>
    /// The level grid, the size of LevelData.map.
    /// </summary>
    public static int rows = 100;
    public static int columns = 12;
}
