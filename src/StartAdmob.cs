using UnityEngine;

public class StartAdmob : MonoBehaviour
{
    public static StartAdmob current;

    void Awake()
    {
        current = this;
    }

    /// <summary>
    /// Grants the reward of a finished video: 0 one more life, 1 ten gems.
    /// </summary>
    public void VideoComplete(int id)
    {
        if (id == 0)
        {
            InitScriptName.InitScript.Lifes++;
        }
        if (id == 1)
        {
            InitScriptName.InitScript.Instance.AddGems(10);
        }
    }
}
