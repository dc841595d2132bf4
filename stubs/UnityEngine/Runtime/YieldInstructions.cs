// Stand-in for Unity's coroutine yield types (YieldInstruction, Coroutine, WaitForSeconds, WaitForSecondsRealtime, WaitForEndOfFrame, WaitForFixedUpdate, WaitUntil, WaitWhile, CustomYieldInstruction): the stand-in player loop reads them.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal Coroutine() { }
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal readonly System.Collections.Generic.Stack<IEnumerator> m_stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal object m_wait;
        internal int m_waitFrame;
        internal float m_waitUntil;
        internal bool m_done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_WaitUntilTime = -1f;

        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntilTime < 0f) m_WaitUntilTime = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < m_WaitUntilTime;
                if (!wait) m_WaitUntilTime = -1f;
                return wait;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }

        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }

        public override bool keepWaiting { get { return m_Predicate(); } }
    }
}
