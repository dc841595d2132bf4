// Stand-in for the Spine runtime's Spine.AnimationState, TrackEntry and AnimationStateData: the current and queued animation per track, advanced by Update; a non-looping entry completes (Complete, then End) once its duration has passed.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationStateData
    {
        readonly SkeletonData skeletonData;
        readonly Dictionary<KeyValuePair<Animation, Animation>, float> animationToMixTime = new Dictionary<KeyValuePair<Animation, Animation>, float>();

        public float defaultMix;

        public AnimationStateData(SkeletonData skeletonData)
        {
            this.skeletonData = skeletonData;
        }

        public SkeletonData SkeletonData { get { return skeletonData; } }
        public float DefaultMix { get { return defaultMix; } set { defaultMix = value; } }

        public void SetMix(string fromName, string toName, float duration)
        {
            Animation from = skeletonData.FindAnimation(fromName);
            if (from == null) throw new ArgumentException("Animation not found: " + fromName);
            Animation to = skeletonData.FindAnimation(toName);
            if (to == null) throw new ArgumentException("Animation not found: " + toName);
            animationToMixTime[new KeyValuePair<Animation, Animation>(from, to)] = duration;
        }

        public float GetMix(Animation from, Animation to)
        {
            float duration;
            if (animationToMixTime.TryGetValue(new KeyValuePair<Animation, Animation>(from, to), out duration)) return duration;
            return defaultMix;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry next;
        internal Animation animation;
        internal bool loop, completeFired;
        internal float delay, time, lastTime = -1, endTime, timeScale = 1;

        public event AnimationState.StartEndDelegate Start;
        public event AnimationState.StartEndDelegate End;
        public event AnimationState.EventDelegate Event;
        public event AnimationState.CompleteDelegate Complete;

        public Animation Animation { get { return animation; } }
        public float Delay { get { return delay; } set { delay = value; } }
        public float Time { get { return time; } set { time = value; } }
        public float LastTime { get { return lastTime; } set { lastTime = value; } }
        public float EndTime { get { return endTime; } set { endTime = value; } }
        public float TimeScale { get { return timeScale; } set { timeScale = value; } }
        public bool Loop { get { return loop; } set { loop = value; } }
        public TrackEntry Next { get { return next; } }

        /// <summary>True once a non-looping entry has played to its end.</summary>
        public bool IsComplete { get { return !loop && time >= endTime; } }

        internal void OnStart(AnimationState state, int index) { if (Start != null) Start(state, index); }

        internal void OnEnd(AnimationState state, int index) { if (End != null) End(state, index); }

        internal void OnEvent(AnimationState state, int index, Event e) { if (Event != null) Event(state, index, e); }

        internal void OnComplete(AnimationState state, int index, int loopCount) { if (Complete != null) Complete(state, index, loopCount); }

        public override string ToString() { return animation == null ? "<none>" : animation.name; }
    }

    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);

        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        readonly AnimationStateData data;
        readonly ExposedList<TrackEntry> tracks = new ExposedList<TrackEntry>();
        float timeScale = 1;

        public event StartEndDelegate Start;
        public event StartEndDelegate End;
        public event EventDelegate Event;
        public event CompleteDelegate Complete;

        public AnimationState(AnimationStateData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
        }

        public AnimationStateData Data { get { return data; } }
        public float TimeScale { get { return timeScale; } set { timeScale = value; } }
        public ExposedList<TrackEntry> Tracks { get { return tracks; } }

        /// <summary>Moves every track along by delta seconds: completes, and switches to queued entries whose delay has passed.</summary>
        public void Update(float delta)
        {
            delta *= timeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks.Items[i];
                if (current == null) continue;

                float trackDelta = delta * current.timeScale;
                current.lastTime = current.time;
                current.time += trackDelta;
                float lastTime = current.lastTime, time = current.time, endTime = current.endTime;

                bool completed;
                if (current.loop) completed = endTime > 0 && (int)(time / endTime) > (int)(Math.Max(0, lastTime) / endTime);
                else completed = !current.completeFired && time >= endTime;
                // Complete and its loop count are raised here inside Update. In the Spine runtime
                // they are raised while a track is applied to a skeleton, and this stub has no
                // apply step, so no track ever poses bones.
                if (completed)
                {
                    current.completeFired = true;
                    int count = endTime > 0 ? (int)(time / endTime) : 1;
                    current.OnComplete(this, i, count);
                    if (Complete != null) Complete(this, i, count);
                }

                if (tracks.Items[i] != current) continue;
                TrackEntry next = current.next;
                if (next != null)
                {
                    next.time = current.time - next.delay;
                    if (next.time >= 0) SetCurrent(i, next);
                }
                else if (!current.loop && current.time >= current.endTime)
                {
                    ClearTrack(i);
                }
            }
        }

        public void ClearTracks()
        {
            for (int i = 0, n = tracks.Count; i < n; i++) ClearTrack(i);
            tracks.Clear();
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= tracks.Count) return;
            TrackEntry current = tracks.Items[trackIndex];
            if (current == null) return;
            current.OnEnd(this, trackIndex);
            if (End != null) End(this, trackIndex);
            tracks.Items[trackIndex] = null;
        }

        TrackEntry ExpandToIndex(int index)
        {
            if (index < tracks.Count) return tracks.Items[index];
            while (index >= tracks.Count) tracks.Add(null);
            return null;
        }

        void SetCurrent(int index, TrackEntry entry)
        {
            TrackEntry current = ExpandToIndex(index);
            if (current != null)
            {
                current.OnEnd(this, index);
                if (End != null) End(this, index);
            }
            // The outgoing entry is dropped at once, because this stub keeps no previous entry to
            // fade from. Mix times from AnimationStateData therefore only shorten queue delays in
            // AddAnimation, while the Spine runtime also crossfades over that mix time.
            tracks.Items[index] = entry;
            entry.OnStart(this, index);
            if (Start != null) Start(this, index);
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = data.SkeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return SetAnimation(trackIndex, animation, loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            var entry = new TrackEntry { animation = animation, loop = loop, endTime = animation.duration };
            SetCurrent(trackIndex, entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Animation animation = data.SkeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return AddAnimation(trackIndex, animation, loop, delay);
        }

        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            var entry = new TrackEntry { animation = animation, loop = loop, endTime = animation.duration };
            TrackEntry last = ExpandToIndex(trackIndex);
            if (last != null)
            {
                while (last.next != null) last = last.next;
                last.next = entry;
            }
            else
            {
                tracks.Items[trackIndex] = entry;
            }
            if (delay <= 0)
            {
                if (last != null) delay += last.endTime - data.GetMix(last.animation, animation);
                else delay = 0;
            }
            entry.delay = delay;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            if (trackIndex >= tracks.Count) return null;
            return tracks.Items[trackIndex];
        }
    }
}
