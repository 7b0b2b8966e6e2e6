/*
 * Runs DOTween-based scripts over simulated time and checks where each object ends up, which
 * sounds played and which game counters changed. Most objects fly to a position the test sets,
 * then a timed follow-up fires before they are destroyed or hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Xunit;

public class TweenTests
{
    /// <summary>
    /// Runs count frames and reads the value after each, so element i holds the state after frame i
    /// + 1.
    /// </summary>
    static List<T> Frames<T>(int count, Func<T> read) => Enumerable.Range(0, count).Select(_ => { Engine.Frame(); return read(); }).ToList();

    [Fact]
    public void SamplesMoveAndTurnBackAndForthAfterTheirDelay()
    {
        Scene.New();
        var mover = Scene.Add<MoveSample>("mover").transform;
        var turner = Scene.Add<RotateSample>("turner").transform;
        List<(float x, Quaternion turn)> frames = Frames(150, () => (mover.position.x, turner.rotation));
        // The first five frames stay at rest, showing the delay; x must then peak at 2 and return
        // to 0, and the 90 degree turn about x must come between frames 50 and 80 and be undone
        // later.
        Assert.All(frames.Take(5), f => Assert.Equal((0f, true), (f.x, f.turn == Quaternion.identity)));
        int far = frames.FindIndex(f => f.x == frames.Max(g => g.x));
        Assert.Equal(2, frames[far].x, 3);
        Assert.Equal(0, frames.Skip(far).Min(f => f.x), 3);
        int quarter = frames.FindIndex(f => f.turn == Quaternion.AngleAxis(90, Vector3.right));
        Assert.InRange(quarter, 50, 80);
        Assert.Contains(frames.Skip(quarter), f => f.turn == Quaternion.identity);
    }

    [Fact]
    public void SmootPlusLimitFliesToTheArrowAndChangesTheLimit()
    {
        Scene.New();
        var arrow = new GameObject("arrow") { tag = "arrow" };
        arrow.transform.position = new Vector3(5, 5);
        Grid[] boxes = { Scene.Add<Grid>("box"), Scene.Add<Grid>("box") };
        foreach (Grid box in boxes) box.gameObject.tag = "Box";
        // The limit starts at 10 and both passes expect 13: plus 3 raises it to 13 and plus 0
        // leaves it there, while boxes[1].limitBall goes to 1 and back to 0.
        LevelData.LimitAmount = 10;
        foreach (int plus in new[] { 3, 0 })
        {
            GameObject bonus = Scene.Child(new GameObject("group").transform, "bonus");
            bonus.AddComponent<SmootPlusLimit>().limitmovePlus = plus;
            Engine.Run(1.4f);
            Assert.True(bonus.transform.position == arrow.transform.position);
            Assert.Equal(1.5f, bonus.transform.localScale.x);
            Engine.Run(0.2f);
            Assert.Equal(13, LevelData.LimitAmount);
            Assert.Equal(plus > 0 ? 1 : 0, boxes[1].limitBall);
            Engine.Run(1);
            // Unity's bool conversion of a destroyed object is false, so the bonus must be gone
            // one second after the limit changes.
            Assert.False(bonus);
        }
    }

    [Fact]
    public void SmoothMoveFliesToTheTargetIconThenPlaysItsTween()
    {
        Scene.New();
        var icon = new GameObject("Target_Icon");
        icon.transform.position = new Vector3(4, 6);
        GameObject ball = Scene.Child(Scene.Child(new GameObject("grid").transform).transform, "ball");
        var tween = ball.AddComponent<DOTweenAnimation>();
        ball.AddComponent<SmoothMove>();
        Engine.Frame();
        // The counter rises on the first frame, before the flight ends, and the DOTween animation
        // plays only after the ball has reached the icon, within 1.2 s more.
        Assert.Equal(1, mainscript.Instance.TargetCounter2);
        Engine.Run(1.4f);
        Assert.True(ball.transform.position == icon.transform.position);
        Assert.False(tween.playedForward);
        Engine.Run(1.2f);
        Assert.True(tween.playedForward);
    }

    [Fact]
    public void EffectGiftItemFliesRingsAndResetsEachTimeItIsEnabled()
    {
        Scene.New();
        GameObject gift = Scene.Inactive("gift");
        GameObject item = Scene.Child(gift.transform, "item");
        item.AddComponent<effectGiftItem>().posTarget = new Vector2(3, 2);
        List<AudioClip> played = SoundBase.Instance.GetComponent<AudioSource>().oneShots;
        // Two passes through the same gift show it resets: each enable flies to (3, 2) silently,
        // rings Itemfree_tapped once, returns to zero and deactivates the gift, while played keeps
        // counting across passes.
        for (int time = 1; time <= 2; time++)
        {
            gift.SetActive(true);
            Engine.Run(1.6f);
            Assert.True(item.transform.localPosition == new Vector3(3, 2));
            Assert.Equal(time - 1, played.Count);
            Engine.Run(0.6f);
            Assert.Equal(time, played.Count(c => c == SoundBase.Instance.Itemfree_tapped));
            Engine.Run(1.6f);
            Assert.True(item.transform.localPosition == Vector3.zero);
            Assert.False(gift.activeSelf);
        }
    }

    [Fact]
    public void HoloeffectFillsTheHoloOfTheColourInItsName()
    {
        Scene.New();
        GameObject holo = Scene.Inactive("holo_red");
        holo.transform.SetParent(new GameObject("bar").transform);
        holo.AddComponent<holoeffect>().posTarget = new Vector2(-2, 4);
        holo.SetActive(true);
        Engine.Run(1.1f);
        Assert.True(holo.transform.localPosition == new Vector3(-2, 4));
        // The red name selects index 2 of holo, and the tapped sound must play before the filled
        // one.
        Assert.Equal(new[] { false, false, true, false }, mainscript.Instance.holo);
        Assert.Equal(new[] { SoundBase.Instance.Itemfree_tapped, SoundBase.Instance.Itemfree_filled }, SoundBase.Instance.GetComponent<AudioSource>().oneShots);
        Engine.Run(1.1f);
        Assert.False(holo);
    }
}
