// Stand-in for Unity's UnityEngine.MonoBehaviour: script messages are called by the stand-in player loop (StandInPlayer); coroutines and Invoke run on its frames.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_onEnableCalled;
        internal bool m_started;

        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            // There is no check that the GameObject is active; Unity logs an error and returns
            // null for an inactive one.
            return Coroutines.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = Lifecycle.CallMethod(this, methodName, value, out bool found);
            if (!found) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return r is IEnumerator e ? Coroutines.Start(this, e, methodName) : null;
        }

        [Obsolete] public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, routine); }

        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, routine); }

        public void StopCoroutine(string methodName) { Coroutines.Stop(this, methodName); }

        public void StopAllCoroutines() { Coroutines.StopAll(this); }

        public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Invokes.Cancel(this, null); }

        public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }

        public bool IsInvoking() { return Invokes.Any(this, null); }

        public bool IsInvoking(string methodName) { return Invokes.Any(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
