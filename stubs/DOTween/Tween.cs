// Stand-in for DOTween's Tween, Tweener, TweenerCore and Sequence: a tween moves its value over player-loop time with its ease, delay and loops, then completes and (unless told otherwise) kills itself.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object id;
        public object target;
        public float timeScale = 1f;

        public TweenCallback onStart;
        public TweenCallback onUpdate;
        public TweenCallback onComplete;
        public TweenCallback onKill;

        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool isIndependentUpdate;
        internal bool isRelative;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal bool delayComplete;
        internal float elapsedDelay;
        internal float position;
        internal Sequence parent;

        /// <summary>Length of all loops; infinite loops give PositiveInfinity.</summary>
        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * Math.Max(1, loops); }
        }

        /// <summary>Reads the start values; called once, when the tween first plays after its delay.</summary>
        internal virtual void Startup() { }

        /// <summary>Applies the value at eased progress t of loop loopIndex.</summary>
        internal abstract void Apply(int loopIndex, float easedT, float rawT);

        /// <summary>Moves the tween along by dt seconds (its delay first).</summary>
        internal void Advance(float dt)
        {
            dt *= timeScale;
            if (!delayComplete)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                delayComplete = true;
            }
            Goto(position + dt);
        }

        /// <summary>Sets the tween at fullPos seconds from its start (after the delay), loops included.</summary>
        internal void Goto(float fullPos)
        {
            if (!active) return;
            if (!startupDone)
            {
                startupDone = true;
                Startup();
                if (onStart != null) onStart();
            }
            bool complete = loops >= 0 && fullPos >= FullDuration;
            if (complete) fullPos = FullDuration;
            position = fullPos;

            int loopIndex;
            float t;
            if (duration <= 0f)
            {
                loopIndex = Math.Max(1, loops) - 1;
                t = 1f;
                complete = loops >= 0;
            }
            else if (complete)
            {
                loopIndex = Math.Max(1, loops) - 1;
                t = 1f;
            }
            else
            {
                loopIndex = (int)(fullPos / duration);
                t = (fullPos - loopIndex * duration) / duration;
            }
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) t = 1f - t;
            Apply(loopIndex, EaseManager.Evaluate(easeType, t), t);
            if (onUpdate != null) onUpdate();

            if (complete && !isComplete)
            {
                isComplete = true;
                isPlaying = false;
                if (onComplete != null) onComplete();
                if (autoKill && parent == null) DoKill();
            }
        }

        internal void DoComplete(bool withCallbacks = true)
        {
            if (!active || isComplete) return;
            delayComplete = true;
            if (loops < 0)
            {
                // An infinite tween is set at the end of its current loop.
                int loopIndex = duration > 0f ? (int)(position / duration) : 0;
                var saved = onComplete;
                if (!withCallbacks) onComplete = null;
                Goto((loopIndex + 1) * duration - 0.0001f);
                onComplete = saved;
                isComplete = true;
                isPlaying = false;
                if (withCallbacks && onComplete != null) onComplete();
                if (autoKill && parent == null) DoKill();
                return;
            }
            if (!withCallbacks)
            {
                var saved = onComplete;
                onComplete = null;
                Goto(FullDuration);
                onComplete = saved;
            }
            else
            {
                Goto(FullDuration);
            }
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            TweenManager.Remove(this);
            if (onKill != null) onKill();
        }

        internal virtual void DoRestart()
        {
            if (!active) return;
            position = 0f;
            elapsedDelay = 0f;
            delayComplete = delay <= 0f;
            isComplete = false;
            isPlaying = true;
            if (startupDone) Goto(0f);
        }
    }

    public abstract class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        internal class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        internal readonly List<Item> items = new List<Item>();
        internal float lastAppendStart;
        int lastLoopIndex = -1;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void AddTween(float start, Tween t)
        {
            // A tween that is already killed, or already nested in another Sequence, is still
            // taken in here and moved into this one, whereas DOTween refuses such a tween and logs
            // an error.
            if (t == null) return;
            TweenManager.Remove(t);
            t.parent = this;
            t.isPlaying = true;
            items.Add(new Item { start = start, tween = t });
            float end = start + t.delay + (t.loops < 0 ? t.duration : t.FullDuration);
            if (end > duration) duration = end;
        }

        internal void AddCallback(float start, TweenCallback callback)
        {
            items.Add(new Item { start = start, callback = callback });
            if (start > duration) duration = start;
        }

        internal override void Apply(int loopIndex, float easedT, float rawT)
        {
            if (loopIndex != lastLoopIndex)
            {
                if (lastLoopIndex >= 0)
                {
                    foreach (var item in items)
                    {
                        item.fired = false;
                        if (item.tween != null) item.tween.isComplete = false;
                    }
                }
                lastLoopIndex = loopIndex;
            }
            float time = easedT * duration;
            foreach (var item in items.ToArray())
            {
                if (!active) return;
                if (item.callback != null)
                {
                    if (!item.fired && time >= item.start)
                    {
                        item.fired = true;
                        item.callback();
                    }
                    continue;
                }
                var t = item.tween;
                if (!t.active) continue;
                float local = time - item.start - t.delay;
                if (local < 0f)
                {
                    if (t.startupDone && !t.isComplete) t.Goto(0f);
                    continue;
                }
                if (t.isComplete) continue;
                float span = t.loops < 0 ? t.duration : t.FullDuration;
                t.Goto(local > span ? span : local);
            }
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>A tween of one value: T1 is the value read and written, T2 the value stored and interpolated.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue;
        public T2 endValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;

        internal Func<T1, T2> toStored;
        internal Func<T2, T1> fromStored;
        internal Func<T2, T2, float, T2> evaluate;
        internal Func<T2, T2, T2> add;
        internal Action<TweenerCore<T1, T2, TPlugOptions>> onStartup;

        internal override void Startup()
        {
            startValue = toStored(getter());
            if (isRelative && add != null) endValue = add(startValue, endValue);
            if (onStartup != null) onStartup(this);
        }

        internal override void Apply(int loopIndex, float easedT, float rawT)
        {
            float t = easedT;
            if (loopType == LoopType.Incremental) t += loopIndex;
            setter(fromStored(evaluate(startValue, endValue, t)));
        }
    }
}
