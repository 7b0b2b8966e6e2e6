/*
 * Shows the first picture, plays a popup sound when sound is on, and starts the particle effect;
 * Stop plays the second popup sound and switches the game into the tutorial state.
 */
using UnityEngine;
using UnityEngine.UI;
public class PreTutorial : MonoBehaviour {

    public Sprite[] pictures;

    void Start()
    {
        print(name);
        GetComponent<Image>().sprite = pictures[0];
        if (game_controller.current.sound)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.popup[0]);
        }
        transform.GetComponent<ParticleSystem>().Play();
    }

    public void Stop()
    {
        if (game_controller.current.sound)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.popup[1]);
        }
        GamePlay.Instance.GameStatus = GameState.Tutorial;
    }

}
