// Stand-in for the Spine animation runtime: only what the game's scripts call. There is no skeleton
// data here, so each track keeps its animation's name and loop flag, and the host raises by name the
// events that an animation's data would raise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);
        public event TrackEntryEventDelegate Event;
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return tracks[trackIndex] = new TrackEntry { animation = animationName, loop = loop };
        }

        public TrackEntry GetCurrent(int trackIndex) => tracks.GetValueOrDefault(trackIndex);

        public void RaiseEvent(string name)
        {
            Event?.Invoke(GetCurrent(0), new Spine.Event { Data = new EventData { Name = name } });
        }
    }

    public class TrackEntry
    {
        public string animation;
        public bool loop;
    }

    public class Event
    {
        public EventData Data;
    }

    public class EventData
    {
        public string Name;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state;
        public float timeScale = 1;
        public string AnimationName => state.GetCurrent(0)?.animation;

        void Awake()
        {
            state = new Spine.AnimationState();
        }
    }

    public class SpineAnimation : Attribute { }
}
