using System;
using System.Threading;
using Aries.Coroutines;

namespace Aries.SQLite
{
	/// <summary>
	/// Runs database work off the main thread, one task at a time, and reports the result (or
	/// the error) on the main thread.
	/// </summary>
	public static class SQLiteAsync
	{
		private static readonly object taskLock = new object();

		public static void AddTaskAndMainThreadCallback<T>(Func<T> task, Action<T> onFinish, Action<Exception> onError = null)
		{
			ThreadPool.QueueUserWorkItem(_ =>
			{
				T result;
				try
				{
					lock (taskLock)
					{
						result = task();
					}
				}
				catch (Exception ex)
				{
					AriesCoroutine.RunInMainThread(() =>
					{
						if (onError != null) onError(ex);
					});
					return;
				}
				AriesCoroutine.RunInMainThread(() =>
				{
					if (onFinish != null) onFinish(result);
				});
			});
		}

		public static void AddTaskAndMainThreadCallback(Action task, Action onFinish, Action<Exception> onError = null)
		{
			AddTaskAndMainThreadCallback<bool>(() =>
			{
				task();
				return true;
			}, _ =>
			{
				if (onFinish != null) onFinish();
			}, onError);
		}
	}
}
