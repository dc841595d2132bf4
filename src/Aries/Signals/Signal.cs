/*
 * Keeps per signal a lasting listener list and a list emptied on each dispatch, in forms for zero,
 * one and two arguments. The same delegate is not added twice to one list (List.Contains compares
 * method and target), but one added with both AddListener and AddOnce runs twice per dispatch.
 */
using System;
using System.Collections.Generic;

namespace Aries.Signals
{
	/// <summary>
	/// A list of listeners called in the order they were added; a listener added with AddOnce is
	/// removed after its first call.
	/// </summary>
	public class Signal
	{
		private readonly List<Action> listeners = new List<Action>();
		private readonly List<Action> onceListeners = new List<Action>();

		public void AddListener(Action listener)
		{
			// Add order is kept; a listener already present is neither added again nor moved.
			if (!listeners.Contains(listener)) listeners.Add(listener);
		}

		public void AddOnce(Action listener)
		{
			if (!onceListeners.Contains(listener)) onceListeners.Add(listener);
		}

		public void RemoveListener(Action listener)
		{
			// Removes from both lists; a delegate in neither list is a no-op.
			listeners.Remove(listener);
			onceListeners.Remove(listener);
		}

		public void Dispatch()
		{
			// Copying and clearing the once list first means a once listener that calls AddOnce
			// again is kept for the next dispatch. Both loops run over copies, so adds and removes
			// made during the loop count from the next dispatch. All regular listeners run before
			// any once listener; a throwing listener stops the rest, and once listeners not yet
			// called are lost.
			var once = onceListeners.ToArray();
			onceListeners.Clear();
			foreach (var listener in listeners.ToArray()) listener();
			foreach (var listener in once) listener();
		}
	}

	public class Signal<T>
	{
		private readonly List<Action<T>> listeners = new List<Action<T>>();
		private readonly List<Action<T>> onceListeners = new List<Action<T>>();

		public void AddListener(Action<T> listener)
		{
			if (!listeners.Contains(listener)) listeners.Add(listener);
		}

		public void AddOnce(Action<T> listener)
		{
			if (!onceListeners.Contains(listener)) onceListeners.Add(listener);
		}

		public void RemoveListener(Action<T> listener)
		{
			listeners.Remove(listener);
			onceListeners.Remove(listener);
		}

		public void Dispatch(T arg)
		{
			// Same order and rules as Signal.Dispatch, with arg passed to each listener.
			var once = onceListeners.ToArray();
			onceListeners.Clear();
			foreach (var listener in listeners.ToArray()) listener(arg);
			foreach (var listener in once) listener(arg);
		}
	}

	public class Signal<T1, T2>
	{
		private readonly List<Action<T1, T2>> listeners = new List<Action<T1, T2>>();
		private readonly List<Action<T1, T2>> onceListeners = new List<Action<T1, T2>>();

		public void AddListener(Action<T1, T2> listener)
		{
			if (!listeners.Contains(listener)) listeners.Add(listener);
		}

		public void AddOnce(Action<T1, T2> listener)
		{
			if (!onceListeners.Contains(listener)) onceListeners.Add(listener);
		}

		public void RemoveListener(Action<T1, T2> listener)
		{
			listeners.Remove(listener);
			onceListeners.Remove(listener);
		}

		public void Dispatch(T1 arg1, T2 arg2)
		{
			var once = onceListeners.ToArray();
			onceListeners.Clear();
			foreach (var listener in listeners.ToArray()) listener(arg1, arg2);
			foreach (var listener in once) listener(arg1, arg2);
		}
	}
}
