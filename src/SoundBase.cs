/*
 * Keeps one audio object alive across scene loads, holding sound-effect clips for other code to
 * use and switching between menu music and per-level music. Menu music is the AudioSource on the
 * second child, and level tracks are AudioSources under the first child. Play calls read the music
 * flag on game_controller.current, so that object must be set first.
 */
using UnityEngine;
using DG.Tweening;
[RequireComponent(typeof(AudioSource))]
public class SoundBase : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys itself in Awake.
    /// </summary>
    public static SoundBase Instance;

    public AudioClip click_ok;
    public AudioClip click_cancel;

    public AudioClip pop_score;
    public AudioClip hit_ball;
    public AudioClip hit_wall;
    public AudioClip spark;

    public AudioClip preWin_boss;
    public AudioClip win_pop;
    public AudioClip Panda_celeb;

    public AudioClip preOver_boss;
    public AudioClip Panda_lose;
    public AudioClip gameOver_pop;

    public AudioClip scoringStar;
    public AudioClip scoring;

    public AudioClip change;
    public AudioClip pop_preOuOfMove;

    public AudioClip Purchasecomplete;
    public AudioClip curentPurchase;

    public AudioClip ballExplode;
    public AudioClip ready;
    public AudioClip[] soundItem;
    public AudioClip Itemfree_filled;
    public AudioClip Itemfree_tapped;
    public AudioClip[] combo;

    public AudioClip ball_finish;
    public AudioClip ball_finish_exp;

    public AudioClip targetFree;
    public AudioClip ObstacleCollide;
    public AudioClip Obstaclecrack;
    public AudioClip OpenGate;
    public AudioClip UnlockChain;

    public AudioClip ColliderChain;
    public AudioClip ColliderIron;
    public AudioClip Randchange;

    public AudioClip holo_emty;
    public AudioClip[] popup;
    public AudioClip[] pushBall;
    public int IdMusic;
    
    void Awake()
    {
        if (Instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    void Start()
    {
        playmusicmenu();
    }

    void Update()
    {

    }

    public void playmusicmenu()
    {
        if (game_controller.current.music)
        {
            // Stops the level track at IdMusic, which is 0 until playmusic has run.
            stopmusic();
            // Keeps an already running menu track from restarting.
            if (!transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
        }
    }
    public void stopmusicmenu()
    {
        transform.GetChild(1).GetComponent<AudioSource>().Stop();
    }
    public void playmusic()
    {
        if (game_controller.current.music)
        {
            stopmusicmenu();
            // Groups levels in tens and wraps after ten groups: levels 1–10 give 0, level 25 gives
            // 2, and level 105 gives 0 again.
            IdMusic = (game_controller.current.current_level - 1) / 10 % 10;
            transform.GetChild(0).GetChild(IdMusic).GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Replays the track from the last playmusic call without recomputing it from the level.
    /// </summary>
    public void Replaymusic()
    {
        if (game_controller.current.music)
        {
            transform.GetChild(0).GetChild(IdMusic).GetComponent<AudioSource>().Play();
        }
    }
    public void stopmusic()
    {

        // Runs whatever the music flag says.
        transform.GetChild(0).GetChild(IdMusic).GetComponent<AudioSource>().Stop();
    }
}
