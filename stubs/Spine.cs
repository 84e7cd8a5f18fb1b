// Stand-in for Spine's runtime: each track keeps what it plays and has queued. Nothing is drawn or advances.
using System.Collections.Concurrent;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour {
    public Spine.AnimationState state = new Spine.AnimationState();
}

namespace Spine {
    public class TrackEntry {
        public string Animation;
        public bool Loop;
        public TrackEntry Next;
    }

    public class AnimationState {
        // Delayed calls set animations from timer threads.
        ConcurrentDictionary<int, TrackEntry> tracks = new ConcurrentDictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) {
            return tracks[trackIndex] = new TrackEntry { Animation = animationName, Loop = loop };
        }

        /// <summary>
        /// The delay argument is ignored in this stub, whereas Spine's runtime uses it to time when
        /// the queued animation starts after the previous one.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay) {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null) return SetAnimation(trackIndex, animationName, loop);
            while (last.Next != null) last = last.Next;
            return last.Next = new TrackEntry { Animation = animationName, Loop = loop };
        }

        public TrackEntry GetCurrent(int trackIndex) {
            tracks.TryGetValue(trackIndex, out TrackEntry entry);
            return entry;
        }
    }
}
