/*
 * Runs IOperation objects through a per-T singleton queue: waiting operations sit in a linked list
 * and active ones in a hash set, and both are guarded by a lock on activeOperations. Enqueue and
 * AddFirst prepare an operation, queue it, update at once when called from a non-background
 * thread, and then call run. run starts a single loop coroutine that calls update every frame.
 * Each update advances the active operations, marks finished ones Done, and promotes waiting ones
 * up to maxConcurrent. When both collections are empty, update clears running and the loop ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using UnityEngine;

using Debug = UnityEngine.Debug;
using Aries.Common;

namespace Aries.Coroutines
{
	public class OperationScheduler<T> : AriesSingleton<T> where T : new()
	{
		/// <summary>
		/// Zero means no limit on active operations. With a limit of 2 and 1 active, the promotion
		/// loop in update moves one more waiting operation.
		/// </summary>
		protected int maxConcurrent = 0;
		protected bool paused = false;
		protected bool running = false;

		/// <summary>
		/// update always takes from the front, so AddFirst jumps ahead of everything queued and
		/// Enqueue waits behind it.
		/// </summary>
		protected LinkedList<IOperation> waitingOperations = new LinkedList<IOperation>();
		protected HashSet<IOperation> activeOperations = new HashSet<IOperation>();

		/// <summary>
		/// Guards against re-entry when an operation's Update schedules another operation, which
		/// would call update again.
		/// </summary>
		private bool updating = false;

		public static void AddFirst(IOperation ope)
		{
			// Sanity checks
			if (ope.State != OperationState.Unused)
			{
				// Only Unused operations are accepted, so a given operation is scheduled at most
				// once.
				return;
			}

			// Prepare
			if (!ope.IsDone())
			{
				// A Prepare exception is stored in Error unless one is already set; the IsDone
				// check below then decides whether the operation is queued or marked Done without
				// ever being updated.
				try
				{
					ope.Prepare();
				}
				catch (Exception ex)
				{
					// Prepare() failed. Just wrap up
					if (ope.Error == null) ope.Error = ex;
				}
			}

			// Enqueue
			if (!ope.IsDone())
			{
				ope.State = OperationState.Waiting;
				OperationScheduler<T> instance = getInstance();
				lock (instance.activeOperations)
				{
					instance.waitingOperations.AddFirst(ope);
				}
				// Background-thread callers skip the immediate update and rely on the loop
				// coroutine.
				if (!Thread.CurrentThread.IsBackground)
				{
					instance.update();
				}
				instance.run();
			}
			else
			{
				ope.State = OperationState.Done;
			}
		}

		/// <summary>
		/// Calls to these empty hooks are compiled only under the UNITY_EDITOR or
		/// ARIES_DEBUG_SCHEDULER symbols.
		/// </summary>
		[Conditional("UNITY_EDITOR"), Conditional("ARIES_DEBUG_SCHEDULER")]
		public void debugRegisterWaiting(IOperation ope)
		{
		}

		[Conditional("UNITY_EDITOR"), Conditional("ARIES_DEBUG_SCHEDULER")]
		public void debugUnregisterWaiting(IOperation ope)
		{
		}

		[Conditional("UNITY_EDITOR"), Conditional("ARIES_DEBUG_SCHEDULER")]
		public void debugUnregisterAllWaitings()
		{
		}

		[Conditional("UNITY_EDITOR"), Conditional("ARIES_DEBUG_SCHEDULER")]
		public void debugActivated(IOperation ope)
		{
		}

		[Conditional("UNITY_EDITOR"), Conditional("ARIES_DEBUG_SCHEDULER")]
		public void debugInactivated(IOperation ope)
		{
		}

		public static int MaxConcurrent
		{
			get
			{
				return getInstance().maxConcurrent;
			}
			// Raising the limit on the main thread updates at once, so waiting operations are
			// promoted without waiting a frame.
			set
			{
				OperationScheduler<T> instance = getInstance();
				if (instance.maxConcurrent != value)
				{
					instance.maxConcurrent = value;
					if (!Thread.CurrentThread.IsBackground)
					{
						instance.update();
					}
				}
			}
		}

		public static bool Paused
		{
			get
			{
				return getInstance().paused;
			}
			// Unlike MaxConcurrent, this setter does not update; after unpausing, work resumes on
			// the loop's next tick.
			set
			{
				OperationScheduler<T> instance = getInstance();
				instance.paused = value;
			}
		}

		protected void run()
		{
			// The running flag keeps a second loop coroutine from starting.
			if (running)
			{
				return;
			}

			lock (activeOperations)
			{
				if (0 < activeOperations.Count || 0 < waitingOperations.Count)
				{
					running = true;
					AriesCoroutine.Process(loop());
				}
			}
		}

		/// <summary>Schedule the given operation</summary>
		/// <param name="ope">the target operation</param>
		public static void Enqueue(IOperation ope)
		{
			// Sanity checks
			if (ope.State != OperationState.Unused) return;

			// Prepare
			if (!ope.IsDone())
			{
				try
				{
					ope.Prepare();
				}
				catch (Exception ex)
				{
					// Prepare() failed. Just wrap up
					if (ope.Error == null) ope.Error = ex;
				}
			}

			// Enqueue
			if (!ope.IsDone())
			{
				ope.State = OperationState.Waiting;
				OperationScheduler<T> instance = getInstance();
				lock (instance.activeOperations)
				{
					instance.waitingOperations.AddLast(ope);
				}
				if (!Thread.CurrentThread.IsBackground)
				{
					instance.update();
				}
				instance.run();
			}
			else
			{
				ope.State = OperationState.Done;
			}
		}

		/// <summary>Cancel all scheduled and active operations</summary>
		public static void CancelAll()
		{
			// Waiting operations are cancelled, marked Done and dropped. Active operations only
			// get Cancel and leave the set on a later update, once they report done.
			OperationScheduler<T> instance = getInstance();
			lock (instance.activeOperations)
			{
				instance.waitingOperations.ToList().ForEach(delegate(IOperation ope)
				{
					ope.Cancel();
					ope.State = OperationState.Done;
				});
				instance.waitingOperations.Clear();
				instance.activeOperations.ToList().ForEach(delegate(IOperation ope)
				{
					ope.Cancel();
				});
			}
		}

		/// <summary>
		/// Returns true while the operation should keep running. An exception is recorded in Error
		/// and counts as finished.
		/// </summary>
		private bool updateOperation(IOperation ope)
		{
			try
			{
				ope.Update();
				return !ope.IsDone();
			}
			catch (Exception ex)
			{
				if (ope.Error == null) ope.Error = ex;
				return false;
			}
		}

		protected IEnumerator loop()
		{
			// While Paused is set this loop keeps going, but update does nothing until it is cleared.
			while (running)
			{
				update();
				yield return null;
			}
		}

		protected void update()
		{
			if (updating) return;
			// While paused, the loop still ticks but nothing advances, and running stays set.
			if (paused) return;
			updating = true;
			try
			{
				// Created only when something finishes, so idle frames allocate nothing.
				List<IOperation> finished = null;
				lock (activeOperations)
				{
					foreach (IOperation ope in activeOperations)
					{
						if (!updateOperation(ope))
						{
							if (finished == null)
							{
								finished = new List<IOperation>(1);
							}
							finished.Add(ope);
						}
					}
					// Removal happens after the foreach because a HashSet cannot be modified while
					// it is being enumerated.
					if (finished != null)
					{
						foreach (IOperation ope in finished)
						{
							activeOperations.Remove(ope);
							ope.State = OperationState.Done;
						}
					}
					while (maxConcurrent == 0 || activeOperations.Count < maxConcurrent)
					{
						LinkedListNode<IOperation> ln = waitingOperations.First;
						if (ln == null) break;
						waitingOperations.RemoveFirst();
						IOperation ope = ln.Value;
						// Each promoted operation gets one Update before activation. One that
						// finishes on that first call is not added and is not given the Done state
						// here.
						if (updateOperation(ope))
						{
							ope.State = OperationState.Active;
							activeOperations.Add(ope);
							AriesCoroutine.Process(ope);
						}
					}
					// Clearing running ends the loop after its current yield; a later Enqueue
					// restarts it through run.
					if (activeOperations.Count == 0 && waitingOperations.Count == 0)
					{
						running = false;
					}
				}
			}
			finally
			{
				updating = false;
			}
		}

		private static OperationScheduler<T> getInstance()
		{
			// The as cast yields null when T's singleton is not an OperationScheduler<T>.
			return AriesSingleton<T>.GetInstance() as OperationScheduler<T>;
		}
	}
}
