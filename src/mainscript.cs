using UnityEngine;

public class mainscript : MonoBehaviour
{
    public static mainscript Instance;

    public int Score;
    public int TargetCounter2;
    public GameObject boxCatapult;
    /// <summary>
    /// One flag per target slot; SmoothMove_target picks slots 0 to 33.
    /// </summary>
    public bool[] stt_pos = new bool[34];
    /// <summary>
    /// One flag per ball colour, in BallColor order less one: blue, green, red, yellow.
    /// </summary>
    public bool[] holo = new bool[4];

    void Awake()
    {
        Instance = this;
    }

    public void fullholo(int color)
    {
        holo[color] = true;
        if (game_controller.current.sound)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.Itemfree_filled);
        }
    }
}
