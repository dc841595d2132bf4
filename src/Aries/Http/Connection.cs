/*
 * Wraps one HTTP request whose WWW is created lazily through createWWW and driven by a
 * WwwOperation on ConnectionOperationScheduler. Start and Retry build that operation with the
 * private callbacks. The callbacks set Succeeded, Cancelled or LastError, capture response data,
 * raise the public events and schedule Close for the next frame. Close cancels any pending
 * operation and disposes the WWW unless DetachWWW has handed it out. As an IEnumerator, MoveNext
 * returns true until Succeeded or Cancelled is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using AG.Net;
using Aries;

namespace Aries.Http
{
	public abstract class Connection : IEnumerator
	{
		/// <summary>
		/// These default to empty lambdas, so invoking them needs no null check.
		/// </summary>
		public static Action<IDisposable> OnDisposableCreated = (IDisposable d) => {};
		public static Action<IDisposable> OnDisposableDisposed = (IDisposable d) => {};
		public static Action<IDisposable> OnDisposableDrained = (IDisposable d) => {};

		public event Action<WWW> OnFinish;
		public event Action<AriesHttpException> OnError;
		public event Action OnCancel;
		public event Action<WWW> OnProgress;

		private object tag;
		private float timeout;
		private string responseError = string.Empty;
		private Dictionary<string, string> responseHeaders;
		private bool detached = false;
		private WwwOperation operation = null;
		protected WWW www = null;

		protected abstract WWW createWWW();

		protected Connection(MultiLine serverDomain, string url, Dictionary<string, string> headers = null)
		{
			this.Url = serverDomain.Url + url;
			this.Headers = headers ?? new Dictionary<string, string>();
			this.Timeout = serverDomain.Timeout;
        }

		protected Connection(string url, Dictionary<string, string> headers = null)
		{
			this.Url = url;
			this.Headers = headers ?? new Dictionary<string, string>();
			// With a full URL, the timeout comes from the resolved IConnectionConfig rather than a
			// domain.
			var connectionConfig = DefaultContainer.Resolve<IConnectionConfig>();
			this.Timeout = connectionConfig.GetRequestTimeout();
		}

		protected virtual WwwOperation CreateWWWOperation(string url, Func<WWW> wwwFactory, float timeout, Action<WWW> onFinish = null, Action<AriesHttpException> onError = null, Action onCancel = null, Action<WWW> onProgress = null)
		{
			return new WwwOperation(url, wwwFactory, timeout, onFinish, onError, onCancel, onProgress);
		}

		public Connection Start()
		{
			// Does nothing while an operation exists, so a repeated Start returns this without
			// sending again. The outcome flags are reset before scheduling.
			if (operation == null)
			{
				detached = false;
				Succeeded = false;
				Cancelled = false;
				LastError = null;
				// createWWWInternal is passed as the factory so the www field holds the instance
				// the operation creates.
				operation = CreateWWWOperation(Url, createWWWInternal, Timeout, onFinish, onError, onCancel, onProgress);
				operation.Tag = tag;

				if (Url.StartsWith("http"))
				{
					OperationScheduler<ConnectionOperationScheduler>.Enqueue(operation);
				}
				else
				{
					OperationScheduler<ConnectionOperationScheduler>.Enqueue(operation);
				}
			}
			return this;
		}

		public Connection Retry()
		{
			if (operation == null)
			{
				detached = false;
				Succeeded = false;
				Cancelled = false;
				LastError = null;
				operation = CreateWWWOperation(Url, createWWWInternal, Timeout, onFinish, onError, onCancel, onProgress);
				operation.Tag = tag;

				if (Url.StartsWith("http"))
				{
					// Retried http requests go to the front of the queue and run before requests
					// queued since.
					OperationScheduler<ConnectionOperationScheduler>.AddFirst(operation);
				}
				else
				{
					OperationScheduler<ConnectionOperationScheduler>.Enqueue(operation);
				}
			}
			return this;
		}

		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
				// The new Tag also reaches an operation already in flight; Timeout below does the
				// same.
				if (operation != null)
				{
					operation.Tag = value;
				}
			}
		}

		public float Timeout
		{
			get
			{
				return timeout;
			}
			set
			{
				timeout = value;
				if (operation != null)
				{
					operation.Timeout = value;
				}
			}
		}

		public string Url
		{
			get;
			private set;
		}

		public Dictionary<string, string> Headers
		{
			get;
			set;
		}

		public Dictionary<string, string> ResponseHeaders
		{
			get
			{
				// Before any response, this returns an empty dictionary created on first read.
				if (responseHeaders == null)
				{
					responseHeaders = new Dictionary<string, string>();
				}
				return responseHeaders;
			}
		}

		public string ResponseError
		{
			get
			{
				return responseError;
			}
		}

		public System.Net.HttpStatusCode ErrorStatusCode
		{
			get;
			private set;
		}

		[Obsolete("Call DetachWWW() instead to obtain ownership of WWW instance")]
		public bool AutoClose
		{
			get
			{
				return true;
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Hands out www once. Close then leaves it undisposed and the caller owns it; later calls
		/// return null.
		/// </summary>
		public WWW DetachWWW()
		{
			if (www != null && !detached)
			{
				detached = true;
				return www;
			}
			return null;
		}

		public bool Succeeded
		{
			get;
			private set;
		}

		public bool Cancelled
		{
			get;
			private set;
		}

		public Exception LastError
		{
			get;
			private set;
		}

		public Connection SetEventHandlers(Action<WWW> onFinish, Action<AriesHttpException> onError = null, Action onCancel = null, Action<WWW> onProgress = null)
		{
			if (onFinish != null)
			{
				this.OnFinish += onFinish;
			}
			if (onError != null)
			{
				OnError += onError;
			}
			if (onProgress != null)
			{
				this.OnProgress += onProgress;
			}
			if (onCancel != null)
			{
				OnCancel += onCancel;
			}
			return this;
		}

		public void Close()
		{
			// Skips Cancel when the cancellation already came through onCancel. Clearing operation
			// lets Start or Retry create a new one.
			if (operation != null)
			{
				if (!Cancelled)
				{
					operation.Cancel();
				}
				operation = null;
			}

			if (!detached && www != null)
			{
				www.Dispose();
				www = null;
			}
		}

		public Connection AddHeader(string field, string value)
		{
			Headers[field] = value;
			return this;
		}

		private WWW createWWWInternal()
		{
			www = createWWW();
			return www;
		}

		public void Cancel()
		{
			// With an operation in flight, cancellation returns through the onCancel callback.
			// Without one, onCancel is called directly, which still raises OnCancel and schedules
			// Close.
			if (operation != null)
			{
				operation.Cancel();
			}
			else
			{
				onCancel();
				Cancelled = true;
			}
		}

		// For IEnumerator interface
		public object Current
		{
			get
			{
				return www;
			}
		}

		public bool MoveNext()
		{
			return !Cancelled && !Succeeded;
		}

		public void Reset()
		{
			// Close runs first so the flags reset below describe a connection that Start can run
			// again.
			this.Close();
			this.Succeeded = false;
			this.Cancelled = false;
			this.LastError = null;
		}

		private void onProgress(WWW www)
		{
			if (OnProgress != null)
			{
				OnProgress(www);
			}
		}

		private void onFinish(WWW www)
		{
			Succeeded = true;
			responseHeaders = www.responseHeaders;
			if (OnFinish != null)
			{
				OnFinish(www);
			}
			delayedClose();
		}

		private void onError(AriesHttpException exception)
		{
			// We need to store these before destroying the object
			if (www != null && www.isDone)
			{
				responseHeaders = www.responseHeaders;
				responseError = www.error;
			}
			ErrorStatusCode = exception.StatusCode;
			LastError = exception;
			if (OnError != null)
			{
				OnError(exception);
			}
			delayedClose();
		}

		private void onCancel()
		{
			Cancelled = true;
			if (OnCancel != null)
			{
				OnCancel();
			}
			delayedClose();
		}

		private void delayedClose()
		{
			// Close runs on the next frame instead of inside the operation's callback, so www
			// stays readable for the rest of the current frame.
			AriesCoroutine.OnNextFrame(Close);
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", this.GetType().Name, this.Url);
		}
	}
}
