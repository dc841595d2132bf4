// Stand-in for Unity's UnityEngine.Events.UnityEventBase and UnityEvent (0..3 arguments): runtime listeners called in the order added; no persistent (inspector) listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();

        protected void AddCall(Delegate call)
        {
            if (call != null) m_Calls.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        // A copy, so listeners may add or remove listeners while being called.
        protected Delegate[] GetCalls() { return m_Calls.ToArray(); }

        public void RemoveAllListeners() { m_Calls.Clear(); }

        /// <summary>
        /// Always 0 in this stub, because it keeps no inspector-set listeners; Unity's
        /// GetPersistentEventCount counts the listeners that were added in the inspector.
        /// </summary>
        public int GetPersistentEventCount() { return 0; }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            foreach (Delegate call in GetCalls()) ((UnityAction)call)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in GetCalls()) ((UnityAction<T0>)call)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate call in GetCalls()) ((UnityAction<T0, T1>)call)(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveCall(call); }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (Delegate call in GetCalls()) ((UnityAction<T0, T1, T2>)call)(arg0, arg1, arg2);
        }
    }
}
