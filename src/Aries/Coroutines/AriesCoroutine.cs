using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Aries.Coroutines
{
	/// <summary>
	/// Runs coroutines that belong to no scene object on one persistent host object, and runs
	/// actions handed over from other threads on the main thread in its next Update.
	/// </summary>
	public class AriesCoroutine : MonoBehaviour
	{
		private static AriesCoroutine instance;
		private static readonly Queue<Action> mainThreadActions = new Queue<Action>();

		/// <summary>
		/// The host is made at start so that work handed over from other threads has somewhere to
		/// run even before any coroutine was started.
		/// </summary>
		[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
		private static void Initialize()
		{
			var host = Host;
		}

		private static AriesCoroutine Host
		{
			get
			{
				if (instance == null)
				{
					var go = new GameObject("AriesCoroutine");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<AriesCoroutine>();
				}
				return instance;
			}
		}

		/// <summary>
		/// Runs the routine to its end, then calls onFinish (if any).
		/// </summary>
		public static Coroutine Process(IEnumerator routine, Action onFinish = null)
		{
			return Host.StartCoroutine(run(routine, onFinish));
		}

		/// <summary>
		/// Waits for a yield instruction (WaitForSeconds, AsyncOperation, ...), then calls onFinish.
		/// </summary>
		public static Coroutine Process(object instruction, Action onFinish = null)
		{
			return Host.StartCoroutine(wait(instruction, onFinish));
		}

		public static void RunInMainThread(Action action)
		{
			lock (mainThreadActions)
			{
				mainThreadActions.Enqueue(action);
			}
			if (!System.Threading.Thread.CurrentThread.IsBackground && instance == null)
			{
				var host = Host;
			}
		}

		public static void OnNextFrame(Action action)
		{
			Host.StartCoroutine(wait(null, action));
		}

		private static IEnumerator run(IEnumerator routine, Action onFinish)
		{
			yield return routine;
			if (onFinish != null) onFinish();
		}

		private static IEnumerator wait(object instruction, Action onFinish)
		{
			yield return instruction;
			if (onFinish != null) onFinish();
		}

		private void Update()
		{
			// Only the actions queued before this frame run now; one queued by an action runs next frame.
			int count;
			lock (mainThreadActions) count = mainThreadActions.Count;
			for (int i = 0; i < count; i++)
			{
				Action action;
				lock (mainThreadActions) action = mainThreadActions.Dequeue();
				action();
			}
		}
	}
}
