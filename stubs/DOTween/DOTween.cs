// Stand-in for DOTween's DG.Tweening.DOTween and its update loop: one hidden DontDestroyOnLoad MonoBehaviour advances every running tween each frame by Time.deltaTime (unscaled for SetUpdate(true)).
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenManager.Create<float, float, FloatOptions>(getter, setter, endValue, duration, Interp.Float);
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return TweenManager.Create<int, int, NoOptions>(getter, setter, endValue, duration,
                (a, b, t) => (int)Math.Round(a + (b - a) * (double)t));
        }

        /// <summary>Completes every active tween; returns how many were completed.</summary>
        public static int CompleteAll(bool withCallbacks = false)
        {
            int count = 0;
            foreach (var t in TweenManager.Snapshot())
            {
                if (!t.active || t.isComplete) continue;
                t.DoComplete(withCallbacks);
                count++;
            }
            return count;
        }

        /// <summary>Kills the tweens whose id or target is targetOrId; returns how many were killed.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (var t in TweenManager.Snapshot())
            {
                if (!t.active) continue;
                if (!Equals(t.id, targetOrId) && !ReferenceEquals(t.target, targetOrId)) continue;
                if (complete) t.DoComplete();
                t.DoKill();
                count++;
            }
            return count;
        }

        public static int KillAll(bool complete = false)
        {
            int count = 0;
            foreach (var t in TweenManager.Snapshot())
            {
                if (!t.active) continue;
                if (complete) t.DoComplete();
                t.DoKill();
                count++;
            }
            return count;
        }
    }

    /// <summary>The interpolations used by the tweens (unclamped, so eases that overshoot and incremental loops work).</summary>
    internal static class Interp
    {
        public static float Float(float a, float b, float t) { return a + (b - a) * t; }

        public static Vector2 Vector2(Vector2 a, Vector2 b, float t)
        {
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static Vector3 Vector3(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Color Color(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public static Color2 Color2(Color2 a, Color2 b, float t)
        {
            return new Color2(Color(a.ca, b.ca, t), Color(a.cb, b.cb, t));
        }

        public static Quaternion Quaternion(Quaternion a, Quaternion b, float t)
        {
            return UnityEngine.Quaternion.Slerp(a, b, t);
        }
    }

    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static TweenerCore<T1, T2, TOptions> Create<T1, T2, TOptions>(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T2, T2, float, T2> evaluate)
            where TOptions : struct
            where T1 : T2
        {
            var t = new TweenerCore<T1, T2, TOptions>
            {
                getter = getter,
                setter = setter,
                endValue = endValue,
                duration = duration,
                evaluate = evaluate,
                toStored = v => v,
                fromStored = v => (T1)v
            };
            Add(t);
            return t;
        }

        internal static TweenerCore<T1, T2, TOptions> Create<T1, T2, TOptions>(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2> toStored, Func<T2, T1> fromStored, Func<T2, T2, float, T2> evaluate)
            where TOptions : struct
        {
            var t = new TweenerCore<T1, T2, TOptions>
            {
                getter = getter,
                setter = setter,
                endValue = endValue,
                duration = duration,
                evaluate = evaluate,
                toStored = toStored,
                fromStored = fromStored
            };
            Add(t);
            return t;
        }

        internal static void Add(Tween t)
        {
            DOTweenComponent.Ensure();
            tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        internal static Tween[] Snapshot()
        {
            return tweens.ToArray();
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || !t.isPlaying || t.parent != null) continue;
                try
                {
                    t.Advance(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
                }
                catch (Exception e)
                {
                    // Like DOTween's safe mode: a tween whose target is gone is killed, the rest go on.
                    Debug.LogWarning("DOTween: a tween was killed after an error while updating: " + e.Message);
                    t.DoKill();
                }
            }
        }
    }

    /// <summary>The hidden object that drives the tweens from the player loop.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;

        internal static DOTweenComponent Instance
        {
            get { Ensure(); return instance; }
        }

        internal static void Ensure()
        {
            if (instance != null) return;
            var go = new GameObject("[DOTween]");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<DOTweenComponent>();
        }

        void Update()
        {
            // Every tween advances here, from Update, by Time.deltaTime. Real DOTween also
            // multiplies by DOTween.timeScale, and it runs late and fixed update tweens from
            // LateUpdate and FixedUpdate.
            TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }

        internal static IEnumerator WaitForCompletion(Tween t)
        {
            while (t.active && !t.isComplete) yield return null;
        }
    }

    public static class DOTweenCYInstruction
    {
        public class WaitForCompletion : CustomYieldInstruction
        {
            readonly Tween t;

            public WaitForCompletion(Tween tween) { t = tween; }

            public override bool keepWaiting { get { return t.active && !t.isComplete; } }
        }
    }
}
