/*
 * Drives Spine-based scripts frame by frame and checks which animation each leaves on track 0.
 * targetanimation loops colour-chosen animations only for the ID it handles. darkcloud switches
 * between force and idle states on calls and Spine events. SmoothMove_target flies a baby to a
 * free slot and then follows GamePlay's game state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class SpineTests
{
    [Fact]
    public void TargetanimationLoopsAnAnimationOfItsColourEveryFewSeconds()
    {
        Scene.New();
        var red = Scene.Add<SkeletonAnimation>("red").gameObject.AddComponent<targetanimation>();
        // ID 3 gets the names below; the blue cry name is set too but must never play, while the
        // object with ID 7 gets no names and must never start a track.
        red.ID = 3;
        red.dut_xich_do = "chain";
        red.khoc_do = "cry";
        red.nhay_mat_do = "wink";
        red.khoc_xanhlam = "cry blue";
        var other = Scene.Add<SkeletonAnimation>("other").gameObject.AddComponent<targetanimation>();
        other.ID = 7;
        var entries = new HashSet<TrackEntry>();
        // Each frame's current entry goes into a set, so its count is the number of separate
        // animations started over 1010 frames, expected between 5 and 7.
        for (int i = 0; i < 1010; i++)
        {
            Engine.Frame();
            entries.Add(red.spineAnimationState.GetCurrent(0));
        }
        Assert.InRange(entries.Count, 5, 7);
        Assert.All(entries, e => Assert.Equal(true, e.loop && new[] { "chain", "cry", "wink" }.Contains(e.animation)));
        Assert.Null(other.spineAnimationState.GetCurrent(0));
    }

    [Fact]
    public void DarkcloudTogglesAndIdlesOnAtTheEndForceEvent()
    {
        Scene.New();
        foreach (bool big in new[] { false, true })
        {
            var cloud = Scene.Add<SkeletonAnimation>("cloud").gameObject.AddComponent<darkcloud>();
            cloud.Bigcloud = big;
            (cloud.Force, cloud.Force_off, cloud.Idle_on) = ("force", "force off", "idle on");
            (cloud.Force_big, cloud.Force_off_big, cloud.Idle_on_big) = ("force big", "force off big", "idle on big");
            Engine.Frame();
            // Bigcloud picks the names with the big suffix, so each check appends size to the same
            // base name.
            string size = big ? " big" : "";
            cloud.changeState();
            Assert.Equal("force" + size, cloud.spineAnimationState.GetCurrent(0).animation);
            cloud.changeState();
            Assert.Equal(("force off" + size, false, false), (cloud.spineAnimationState.GetCurrent(0).animation, cloud.stateOn, cloud.spineAnimationState.GetCurrent(0).loop));
            // An event other than end_force must leave force off playing; only end_force moves the
            // cloud to its looping idle.
            cloud.spineAnimationState.RaiseEvent("blink");
            Assert.Equal("force off" + size, cloud.spineAnimationState.GetCurrent(0).animation);
            cloud.spineAnimationState.RaiseEvent("end_force");
            Assert.Equal(("idle on" + size, true), (cloud.spineAnimationState.GetCurrent(0).animation, cloud.spineAnimationState.GetCurrent(0).loop));
        }
    }

    [Fact]
    public void SmoothMoveTargetFliesToAFreeSlotAndPlaysTheEndOfTheGame()
    {
        Scene.New();
        // The 34 slots lie at y 4 with x from -3 to 3.6 in steps of 0.2; slot 0 is marked taken
        // beforehand, so the claimed slot is the last true index in stt_pos and must not be 0.
        var slots = new GameObject("slots") { tag = "target_pos" };
        for (int i = 0; i < 34; i++) Scene.Child(slots.transform).transform.position = new Vector3(i * 0.2f - 3, 4);
        var group = new GameObject("babies") { tag = "baby_group" };
        GameObject baby = Scene.Child(new GameObject("ball").transform, "baby");
        MeshRenderer renderer = baby.AddComponent<MeshRenderer>();
        SkeletonAnimation skeleton = baby.AddComponent<SkeletonAnimation>();
        var target = baby.AddComponent<SmoothMove_target>();
        (target.flyAnimation, target.idleAnimation, target.winAnimation, target.moveAnimation, target.loseAnimation) = ("fly", "idle", "win", "move", "lose");
        mainscript.Instance.stt_pos[0] = true;
        Engine.Frame();
        int slot = Array.LastIndexOf(mainscript.Instance.stt_pos, true);
        Assert.NotEqual(0, slot);
        Assert.Same(group.transform, baby.transform.parent);
        Assert.Equal(("fly", 0.36f, 12), (skeleton.AnimationName, skeleton.timeScale, renderer.sortingOrder));

        Engine.Run(3.2f);
        Assert.True(baby.transform.position == slots.transform.GetChild(slot).position);
        // On landing the sorting order follows the slot: slot 20 gives 20 − 15 = 5.
        Assert.Equal(("win", 1f, slot - 15), (skeleton.AnimationName, skeleton.timeScale, renderer.sortingOrder));
        TrackEntry landed = skeleton.state.GetCurrent(0);
        // After 3.1 s more a new track entry must have started, one of idle, move or win.
        Engine.Run(3.1f);
        Assert.NotSame(landed, skeleton.state.GetCurrent(0));
        Assert.Contains(skeleton.AnimationName, new[] { "idle", "move", "win" });

        // GameOver switches to lose and a later Win leaves lose for 10 s; only WaitAfterClose
        // brings back win, which a following Win keeps looping.
        GamePlay.Instance.GameStatus = GameState.GameOver;
        Engine.Frame();
        Assert.Equal("lose", skeleton.AnimationName);
        GamePlay.Instance.GameStatus = GameState.Win;
        Engine.Run(10);
        Assert.Equal("lose", skeleton.AnimationName);
        GamePlay.Instance.GameStatus = GameState.WaitAfterClose;
        Engine.Frame();
        Assert.Equal("win", skeleton.AnimationName);
        GamePlay.Instance.GameStatus = GameState.Win;
        Engine.Frame();
        Assert.Equal("win", skeleton.AnimationName);
        Assert.True(skeleton.state.GetCurrent(0).loop);
    }
}
