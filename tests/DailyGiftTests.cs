/*
 * Checks the daily gift popup and the server clock it depends on, against a local time server
 * started for the class. Each gift test goes through Gift, which seeds the saved streak day and
 * last-claim time in PlayerPrefs and builds the popup inactive with its label, panels, seven day
 * entries, progress bar and button. Gift then activates the popup and runs frames until it has
 * chosen its enabled or disabled panel. The tests then read the label, button, bar and claimed
 * marks, and call getgift directly.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyGiftTests
{
    /// <summary>
    /// A static readonly field is set once for the type, so every test shares this one server URL.
    /// </summary>
    static readonly string timeServer = TimeServer.Start();
    /// <summary>
    /// A loopback URL on port 9, which the tests expect to fail at once rather than hang.
    /// </summary>
    const string nothing = "http://127.0.0.1:9/";

    /// <summary>
    /// Whole seconds since the start of 2000 in local time, the unit the tests store in
    /// RestGiftTimer.
    /// </summary>
    static int Now => (int)(DateTime.Now - new DateTime(2000, 1, 1)).TotalSeconds;

    [Fact]
    public void EzTimeReadsTheTimeServer()
    {
        Scene.New();
        Scene.Add<GamePlay>("runner").StartCoroutine(EZ_Time.GetServerTime(timeServer));
        Scene.RunUntil(() => EZ_Time.isReady);
        Assert.False(EZ_Time.noInternet);
        // The read server time may trail the local clock by up to five seconds or lead it by one.
        Assert.InRange((DateTime.Now - EZ_Time.myDateTime).TotalSeconds, -1, 5);
    }

    static daylygift Gift(string url, int day, int claimedAgo)
    {
        PlayerPrefs.SetInt("day", day);
        // Back-dates the last claim by claimedAgo seconds, so 86400 puts it exactly one day back.
        PlayerPrefs.SetInt("RestGiftTimer", Now - claimedAgo);
        GameObject popup = Scene.Inactive("gift");
        var gift = popup.AddComponent<daylygift>();
        gift.url = url;
        gift.text = Scene.Add<Text>("text");
        (gift.Enable, gift.Disable) = (Scene.Inactive("enable"), Scene.Inactive("disable"));
        gift.Groupday = new GameObject("days");
        // Seven day entries, each with one child whose active state Claimed reads as that day's
        // mark.
        for (int i = 0; i < 7; i++) Scene.Child(Scene.Child(gift.Groupday.transform).transform, "claimed");
        gift.progessbar = Scene.Add<Image>("progress").gameObject;
        gift.btn_get = Scene.Add<Selectable>("get").gameObject;
        popup.SetActive(true);
        // Whichever panel turns on shows the time request has ended; one more frame runs before
        // the label and button are read.
        Scene.RunUntil(() => gift.Enable.activeSelf || gift.Disable.activeSelf);
        Engine.Frame();
        return gift;
    }

    static bool[] Claimed(daylygift gift) => gift.Groupday.transform.Cast<Transform>().Select(d => d.GetChild(0).gameObject.activeSelf).ToArray();

    [Fact]
    public void DaylygiftIsDueADayAfterTheLastClaimAndGrowsWithTheStreak()
    {
        PlayerPrefs.SetInt("Gems", 100);
        Scene.New();
        daylygift gift = Gift(timeServer, 5, 86400);
        Assert.Equal(("Active", true), (gift.text.text, gift.btn_get.GetComponent<Selectable>().interactable));
        // With day 5 due, the first two entries show no mark and the other five do.
        Assert.Equal(new[] { false, false, true, true, true, true, true }, Claimed(gift));

        gift.getgift();
        Engine.Frame();
        // Day 5's claim pays 60 gems (100 to 160) and moves the streak to 6.
        Assert.Equal((6, 160), (PlayerPrefs.GetInt("day"), InitScriptName.InitScript.Gems));
        Assert.InRange(PlayerPrefs.GetInt("RestGiftTimer"), Now - 5, Now);
        // A full day minus the second or less that has passed since the claim.
        Assert.Equal(("23:59:59", false), (gift.text.text, gift.btn_get.GetComponent<Selectable>().interactable));
        Assert.Equal(6 / 7f, gift.progessbar.GetComponent<Image>().fillAmount);
        Assert.Equal(new[] { SoundBase.Instance.Purchasecomplete }, SoundBase.Instance.GetComponent<AudioSource>().oneShots);

        gift.getgift();
        // getgift is called straight away, not through the now disabled button, and day 6 pays 70
        // (160 to 230).
        Assert.Equal((7, 230), (PlayerPrefs.GetInt("day"), InitScriptName.InitScript.Gems));
        // After the day 7 claim the bar empties and every claimed mark goes out.
        Assert.Equal(0, gift.progessbar.GetComponent<Image>().fillAmount);
        Assert.DoesNotContain(true, Claimed(gift));
        gift.getgift();
        // The streak starts over at 1 after day 7, and that claim pays 10 (230 to 240).
        Assert.Equal((1, 240), (PlayerPrefs.GetInt("day"), InitScriptName.InitScript.Gems));
    }

    [Fact]
    public void DaylygiftCountsDownToTheNextGiftAndWaitsAMinuteInDevMode()
    {
        Scene.New();
        daylygift gift = Gift(timeServer, 1, 86000);
        // 86400 - 86000 leaves 400 seconds, 6:40; the pattern allows 6:30 to 6:49 for time spent
        // in the test.
        Assert.Matches("^00:06:[34][0-9]$", gift.text.text);
        Assert.False(gift.btn_get.GetComponent<Selectable>().interactable);

        Scene.New();
        // Set after Scene.New, so it holds for both gifts built below.
        PartnerControl.instance.devMode = true;
        gift = Gift(timeServer, 1, 30);
        // In dev mode the wait is a minute: claimed 30 seconds ago leaves about 30, and at 61
        // seconds the gift is due.
        Assert.Matches("^00:00:[23][0-9]$", gift.text.text);
        Assert.Equal("Active", Gift(timeServer, 1, 61).text.text);
    }

    [Fact]
    public void WithoutTheTimeServerTheGiftShowsDisableAtOnceOrAfterFiveSecondsOfSilence()
    {
        Scene.New();
        float start = Time.time;
        daylygift gift = Gift(nothing, 1, 0);
        Assert.True(EZ_Time.noInternet);
        // A refused request must end within four seconds.
        Assert.InRange(Time.time - start, 0, 4);
        Assert.Equal((false, true), (gift.Enable.activeSelf, gift.Disable.activeSelf));

        // A server that takes the request and never answers.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 lets the system pick a free port, read back from LocalEndpoint; the listener
        // never accepts or answers, so the request stays pending.
        silent.Start();
        start = Time.time;
        gift = Gift("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/", 1, 0);
        // Stopped only after Gift returns, so the request hangs until the gift gives up on it.
        silent.Stop();
        Assert.True(EZ_Time.noInternet);
        // The gift gives up between five and six seconds after it opened.
        Assert.InRange(Time.time - start, 5, 6);
        Assert.Equal((false, true), (gift.Enable.activeSelf, gift.Disable.activeSelf));
    }
}
