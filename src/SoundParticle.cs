/*
 * Plays one-shot sounds through the shared SoundBase audio source when sound is enabled: Stop
 * plays the first popup clip and Hit plays the ball-hit clip.
 */
using UnityEngine;

public class SoundParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void Stop()
    {
        if (game_controller.current.sound)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.popup[0]);
        }
    }

    public void Hit()
    {
        if (game_controller.current.sound)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.hit_ball);
        }
    }
}
