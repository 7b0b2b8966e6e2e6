// The start: does Unity's part for the game scene. It builds the scene in code, opens level 1 as the
// map would, runs the frame loop for a second and prints the HUD labels.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

var controller = new GameObject("game_controller").AddComponent<game_controller>();
controller.sound = true;
controller.music = true;

// SoundBase's child 0 holds the ten level tracks, child 1 the menu music.
var sound = new GameObject("SoundBase");
sound.AddComponent<SoundBase>();
var tracks = new GameObject("music");
tracks.transform.SetParent(sound.transform);
for (int i = 0; i < 10; i++)
{
    var track = new GameObject("track " + i);
    track.AddComponent<AudioSource>();
    track.transform.SetParent(tracks.transform);
}
var menu = new GameObject("menu music");
menu.AddComponent<AudioSource>();
menu.transform.SetParent(sound.transform);

new GameObject("InitScript").AddComponent<InitScriptName.InitScript>();
new GameObject("GamePlay").AddComponent<GamePlay>();
new GameObject("mainscript").AddComponent<mainscript>();
new GameObject("PartnerControl").AddComponent<PartnerControl>();

var labels = new List<Text>();
foreach (string name in new[] { "Moves", "Score", "Level", "Target", "Lifes", "Gems" })
{
    var label = new GameObject(name);
    labels.Add(label.AddComponent<Text>());
    label.AddComponent<Animation>();
    label.AddComponent<Counter>();
}

PlayerPrefs.SetInt("OpenLevel", 1);
controller.current_level = 1;
LevelData.LoadDataFromXML(1);

Engine.Run(1);
foreach (Text label in labels)
{
    Console.WriteLine(label.name + ": " + label.text);
}
