// Stand-in for Unity's coroutine scheduler and Invoke timers: resumed by the stand-in player loop (StandInPlayer.Frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal enum FramePhase { Outside, Fixed, Update, EndOfFrame }

    internal static class Coroutines
    {
        internal static readonly List<Coroutine> Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_destroyed || owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            c.m_stack.Push(routine);
            Running.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.m_done)
            {
                if (c.m_stack.Count == 0) { Finish(c); return; }
                IEnumerator top = c.m_stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, c.m_owner);
                    Finish(c);
                    return;
                }
                if (c.m_done) return;
                if (!moved) { c.m_stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { c.m_stack.Push(inner); continue; }
                c.m_wait = y;
                c.m_waitFrame = StandInPlayer.Tick;
                if (y is WaitForSeconds w) c.m_waitUntil = Time.time + w.m_Seconds;
                if (y is WaitForEndOfFrame) c.m_waitFrame = StandInPlayer.Phase == FramePhase.Update || StandInPlayer.Phase == FramePhase.Fixed ? StandInPlayer.Tick : StandInPlayer.Tick + 1;
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            c.m_stack.Clear();
            c.m_wait = null;
            Running.Remove(c);
        }

        static bool Ready(Coroutine c, FramePhase phase)
        {
            object w = c.m_wait;
            int tick = StandInPlayer.Tick;
            if (w is WaitForEndOfFrame) return phase == FramePhase.EndOfFrame && tick >= c.m_waitFrame;
            if (w is WaitForFixedUpdate) return phase == FramePhase.Fixed && tick > c.m_waitFrame;
            if (phase != FramePhase.Update || tick <= c.m_waitFrame) return false;
            if (w is WaitForSeconds) return Time.time + 1e-5f >= c.m_waitUntil;
            if (w is Coroutine other) return other.m_done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        internal static void Resume(FramePhase phase)
        {
            foreach (Coroutine c in Running.ToArray())
            {
                if (c.m_done) continue;
                if (c.m_owner.m_destroyed) { Finish(c); continue; }
                if (Ready(c, phase)) Step(c);
            }
        }

        // As in the engine, a coroutine that yields an AsyncOperation goes on as soon as the operation completes
        // (a scene load: after the new scene's Awake and OnEnable, before its Start).
        internal static void ResumeWaitingOn(AsyncOperation op)
        {
            foreach (Coroutine c in Running.ToArray())
                if (!c.m_done && !c.m_owner.m_destroyed && ReferenceEquals(c.m_wait, op)) Step(c);
        }

        internal static bool AnyWaiting(FramePhase phase)
        {
            foreach (Coroutine c in Running)
                if (!c.m_done && Ready(c, phase)) return true;
            return false;
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.m_owner == owner) Finish(routine);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in Running.ToArray())
                if (c.m_owner == owner && c.m_routine == routine) Finish(c);
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in Running.ToArray())
                if (c.m_owner == owner && c.m_methodName == methodName) Finish(c);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            for (int i = Running.Count - 1; i >= 0; i--)
                if (i < Running.Count && Running[i].m_owner == owner) Finish(Running[i]);
        }

        internal static void Clear()
        {
            foreach (Coroutine c in Running.ToArray()) Finish(c);
            Running.Clear();
        }
    }

    internal static class Invokes
    {
        sealed class Entry
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due;
            internal float repeat;
        }

        static readonly List<Entry> s_entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_entries.Add(new Entry { owner = owner, method = method, due = Time.time + Math.Max(0f, time), repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            s_entries.RemoveAll(e => e.owner == owner && (method == null || e.method == method));
        }

        internal static bool Any(MonoBehaviour owner, string method)
        {
            return s_entries.Exists(e => e.owner == owner && (method == null || e.method == method));
        }

        internal static void Run()
        {
            foreach (Entry e in s_entries.ToArray())
            {
                if (!s_entries.Contains(e)) continue;
                if (e.owner.m_destroyed) { s_entries.Remove(e); continue; }
                if (Time.time + 1e-5f < e.due) continue;
                if (e.repeat > 0f) e.due += e.repeat;
                else s_entries.Remove(e);
                Lifecycle.CallMessage(e.owner, e.method, null);
            }
        }

        internal static void Clear() { s_entries.Clear(); }
    }
}
