using System;
using System.Threading;
using InitScriptName;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the game scene's singletons as the start does, on a new empty scene.
/// </summary>
static class Scene
{
    public static void New()
    {
        Engine.Clear();
        var controller = Add<game_controller>("game_controller");
        controller.sound = true;
        controller.music = true;
        var sound = Add<SoundBase>("SoundBase");
        sound.popup = new[] { new AudioClip(), new AudioClip() };
        sound.hit_ball = new AudioClip();
        sound.Itemfree_tapped = new AudioClip();
        sound.Itemfree_filled = new AudioClip();
        sound.Purchasecomplete = new AudioClip();
        var tracks = new GameObject("music");
        tracks.transform.SetParent(sound.transform);
        for (int i = 0; i < 10; i++) Add<AudioSource>("track").transform.SetParent(tracks.transform);
        Add<AudioSource>("menu music").transform.SetParent(sound.transform);
        Add<InitScript>("InitScript");
        Add<GamePlay>("GamePlay");
        Add<mainscript>("mainscript");
        Add<PartnerControl>("PartnerControl");
    }

    public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// An object whose scripts wake only when it is set active, once the test has filled their fields,
    /// as a loaded scene's would.
    /// </summary>
    public static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    public static GameObject Child(Transform parent, string name = "child")
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Runs frames until the condition holds, each after a frame's time, as a fetch answers in real time.
    /// </summary>
    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 2000 && !done(); i++)
        {
            Engine.Frame();
            Thread.Sleep((int)(Engine.step * 1000));
        }
        Assert.True(done());
    }
}
