using UnityEngine;

/// <summary>
/// A box of the level, or the catapult.
/// </summary>
public class Grid : MonoBehaviour
{
    public int limitBall;

    public void PlusLimitBall()
    {
        limitBall++;
    }

    public void SubLimitBall()
    {
        limitBall--;
    }
}
