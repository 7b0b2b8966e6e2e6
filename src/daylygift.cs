/*
 * Runs a daily gift with a seven-day streak. Each refresh asks EZ_Time for the server time and
 * compares it in seconds with the stored RestGiftTimer to set the countdown and the button. It
 * also redraws the progress bar and day markers from the stored day count. Update counts down each
 * frame, and getgift stores a new timestamp, advances the day and pays gems.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class daylygift : MonoBehaviour
{
	public Text text;
	public GameObject Enable ;
	public GameObject Disable ;
	public GameObject Groupday;
	public GameObject progessbar;
	public GameObject btn_get;
	float steptime;
	float countdowntime;
	public string url = "https://script.google.com/macros/s/YOUR_SCRIPT_ID/exec";
	int numbday ;
	int minutes, seconds, hour;
	/// <summary>
	/// Cooldown in seconds: one day, or 60 in dev mode.
	/// </summary>
	int restarttime = 86400;

	// Use this for initialization
	void Start ()
	{
		if (PartnerControl.instance.devMode) {
			restarttime = 60;
		}
		startInit ();
	}
	void OnApplicationFocus(bool focusStatus)
	{
		if (focusStatus == true) {
			startInit();
		}
	}
	void OnEnable ()
	{
		startInit ();
	}
	public void startInit ()
	{
		// Start, OnEnable and regaining focus can all land here, so stopping first leaves a single
		// Init waiting on the server.
		StopAllCoroutines ();
		StartCoroutine (Init ());
		numbday = PlayerPrefs.GetInt ("day");
		updateProgessbar (numbday);
		nextday ();
	}
	IEnumerator Init ()
	{
		yield return StartCoroutine (EZ_Time.GetServerTime (url));
		if (EZ_Time.noInternet) {
			Enable.SetActive (false);
			Disable.SetActive (true);
		} else {
			// Seconds passed since the last claim; the button unlocks once this reaches
			// restarttime.
			steptime = DateToSecond (EZ_Time.myDateTime) - PlayerPrefs.GetInt ("RestGiftTimer");

			Enable.SetActive (true);
			Disable.SetActive (false);
			if (steptime >= restarttime) {
				
				text.text = "Active";
				btn_get.GetComponent<Selectable> ().interactable = true;
			} else {
				countdowntime = restarttime -steptime;
				btn_get.GetComponent<Selectable> ().interactable = false;
			}
		}
	}
	void showtime ()
	{
		
	}
	void Update ()
	{
		if (countdowntime > 0) {
			countdowntime -= Time.deltaTime;
			// For 3725 seconds left this gives 01:02:05.
			minutes = (int)(countdowntime / 60) % 60;
			seconds = (int)countdowntime % 60;
			hour =(int)((countdowntime / 60) / 60) % 24;
			text.text = "" + String.Format ("{0:D2}:{1:D2}:{2:D2}",hour, minutes, seconds);
		
		} else {
			text.text = "Active";
			btn_get.GetComponent<Selectable> ().interactable = true;
		}
	}
	public void getgift ()
	{
		countdowntime = restarttime;
		numbday++;
		PlayerPrefs.SetInt ("day", numbday); //number day
		updateProgessbar (numbday);
		PlayerPrefs.SetInt ("RestGiftTimer", DateToSecond (EZ_Time.myDateTime));
		btn_get.GetComponent<Selectable> ().interactable = false;
		// The reward grows with the streak: a claim made from day 6 moves the count to 7 and pays
		// 70 gems.
		InitScriptName.InitScript.Instance.AddGems (10 *numbday);

		nextday ();
		if(game_controller.current.sound){
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.Purchasecomplete);
		}
	}
	int DateToSecond (DateTime date)
	{
		return (int)(date - new DateTime (2000, 1, 1)).TotalSeconds;
	}

	void nextday ()
	{
		if (numbday >= 7) {
			numbday = 0;
			updateProgessbar (numbday);
		}
		// Marks count from the last child: with numbday 3, children 6, 5 and 4 show their marker.
		for (int i = 6; i > -1; i--) {
			if (i < numbday) {
				Groupday.transform.GetChild (6 - i).GetChild (0).gameObject.SetActive (true);
			} else {
				Groupday.transform.GetChild (6 - i).GetChild (0).gameObject.SetActive (false);
			}
		
		}
	}

	void updateProgessbar (int day)
	{
		progessbar.GetComponent<Image> ().fillAmount = (float)day / 7;
	}
}
