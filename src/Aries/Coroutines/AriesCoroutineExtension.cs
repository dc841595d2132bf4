using System;
using System.Collections;
using UnityEngine;

namespace Aries.Coroutines
{
	/// <summary>
	/// routine.Process() runs the routine on the shared coroutine host (AriesCoroutine.Process).
	/// </summary>
	public static class AriesCoroutineExtension
	{
		public static Coroutine Process(this IEnumerator routine, Action onFinish = null)
		{
			return AriesCoroutine.Process(routine, onFinish);
		}
	}
}
