// Stand-in for the Spine runtime (Spine, Spine.Unity): an AnimationState that plays named animations
// on tracks and raises Complete when one reaches its end, from a length per animation name that it
// holds in place of the skeleton data; the two components that hold one and move it on each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string AnimationName { get; internal set; }
        public bool Loop { get; internal set; }
        internal float time;
        internal int loops;
    }

    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
        public event CompleteDelegate Complete;

        /// <summary>Each animation's length in seconds, as the skeleton data would give it.</summary>
        public readonly Dictionary<string, float> Durations = new Dictionary<string, float>();
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            if (!Durations.ContainsKey(animationName)) throw new ArgumentException("Animation not found: " + animationName);
            return tracks[trackIndex] = new TrackEntry { AnimationName = animationName, Loop = loop };
        }

        public TrackEntry GetCurrent(int trackIndex) => tracks.GetValueOrDefault(trackIndex);

        public void ClearTracks() => tracks.Clear();

        /// <summary>Moves each track on by delta. Reaching the end raises Complete with the loops done so far: once for a
        /// track that does not loop (it then holds its last frame), at each end for one that does.</summary>
        public void Update(float delta)
        {
            foreach (var (index, entry) in tracks.ToList())
            {
                if (!entry.Loop && entry.loops > 0) continue;
                entry.time += delta;
                if (entry.time < Durations[entry.AnimationName] * (entry.loops + 1)) continue;
                entry.loops++;
                Complete?.Invoke(this, index, entry.loops);
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();

        void Update() => AnimationState.Update(Time.deltaTime);
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();

        void Update() => AnimationState.Update(Time.deltaTime);
    }
}
