// Stand-in for DOTween's TweenSettingsExtensions and TweenExtensions: the chained settings (SetEase, SetDelay, SetLoops, SetUpdate, OnComplete, ...), Sequence building and the control calls (Kill, Complete, Play, Pause, IsPlaying, WaitForCompletion).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.easeType = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || !t.active) return t;
            // The delay is applied even after the tween has started, whereas DOTween ignores
            // SetDelay once the tween has started.
            t.delay = delay;
            t.delayComplete = delay <= 0f;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // Loops set here take effect even after the tween has started, whereas DOTween ignores
            // SetLoops once the tween has started.
            if (t != null) t.loops = loops == 0 ? 1 : Math.Max(-1, loops);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null) return t;
            t.loops = loops == 0 ? 1 : Math.Max(-1, loops);
            t.loopType = loopType;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            if (t != null) t.id = id;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null) t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (t != null) t.isRelative = isRelative;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onKill = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s == null || !s.active) return s;
            s.lastAppendStart = s.duration;
            s.AddTween(s.duration, t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s == null || !s.active) return s;
            s.AddTween(s.lastAppendStart, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s == null || !s.active) return s;
            s.AddTween(atPosition, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s == null || !s.active) return s;
            s.lastAppendStart = s.duration;
            s.duration += interval;
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s == null || !s.active || callback == null) return s;
            s.AddCallback(s.duration, callback);
            return s;
        }

    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.DoComplete();
            t.DoKill();
        }

        public static void Complete(this Tween t)
        {
            if (t != null) t.DoComplete();
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t == null || !t.active) return t;
            if (!t.isComplete) t.isPlaying = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t == null || !t.active) return t;
            t.isPlaying = false;
            return t;
        }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null) return;
            t.DoRestart();
            if (!includeDelay) t.delayComplete = true;
        }

        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            return includeLoops ? t.FullDuration : t.duration;
        }

        /// <summary>A coroutine that ends when the tween completes or is killed.</summary>
        public static YieldInstruction WaitForCompletion(this Tween t)
        {
            return DOTweenComponent.Instance.StartCoroutine(DOTweenComponent.WaitForCompletion(t));
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t, bool returnCustomYieldInstruction)
        {
            return new DOTweenCYInstruction.WaitForCompletion(t);
        }
    }
}
