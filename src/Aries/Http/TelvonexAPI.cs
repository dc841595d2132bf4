using System;
using System.Collections;
using System.Collections.Generic;
using AG;
using Aries.Common;
using Aries.Http.Util;
using AG.Net;
using UnityEngine;
using Aries;
using Aries.Coroutines;

namespace Aries.Http
{
	/// <summary>A common API class for sending a request and receiving a response
	/// based on AG's communication protocol</summary>
	public abstract class TelvonexAPI<reqT, resT> : IEnumerator, ITelvonexAPI, ITelvonexAPI<reqT, resT> where reqT : TelvonexReqBase
	{
		// Setup in ApiFactory
		public Action<ITelvonexAPI> DefaultFinishHandler;
		public Action<ITelvonexAPI, Action> DefaultLogicalErrorHandler;
		public Action<ITelvonexAPI, AriesHttpException> DefaultErrorHandler;
		public Action<ITelvonexAPI> DefaultCancelHandler;

		// Internal states
		protected bool requesting = false;


		public TelvonexAPI(string url, reqT requestPayload, Dictionary<string, string> requestHeader = null, string method = "POST")
		{
			this.Url = url;
			this.Method = method;
			this.RequestHeader = requestHeader ?? new Dictionary<string, string>();
			this.RequestContainer = createContainer(requestPayload);
			this.RequestPayload = requestPayload;
			var telvonexConfig = DefaultContainer.Resolve<ITelvonexConfig>();
			this.RetryStrategy = new ExponentialDelayRetryStrategy(
				telvonexConfig.GetMaxRetryCount(),
				telvonexConfig.GetMaxRetryDelay());
			this.EnableErrorUI = true;
        }

		/// <summary>
		/// With force set, the retry runs at once and the retry budget is bypassed. Otherwise the
		/// strategy decides, and the return value reports whether a retry was scheduled.
		/// </summary>
		public bool Retry(bool force = false)
		{
			if(force)
			{
				handleRetry();
				return true;
			}
			return RetryStrategy.MakeChance(() =>
			{
				handleRetry();
			});
		}

		/// <summary>
		/// Clears the previous attempt's results but keeps RequestStartTime, so it still marks the
		/// first attempt. The new connection goes to the front of the queue through
		/// Connection.Retry.
		/// </summary>
		private void handleRetry()
		{
			if (!RequestStartTime.HasValue)
			{
				RequestStartTime = DateTime.Now;
			}
			ResponseContainer = null;
			FirstResError = null;
			HttpErrorStatusCode = 0;
			Active = true;
			requesting = true;
			createConnection((conn) =>
			{
				this.connection = conn;
				conn.Retry();
			});
		}

		#region ITelvonexAPI properties

		/// <summary>For general purpose. This won't be used by PayloadPool</summary>
		public System.Object Tag
		{
			get;
			set;
		}
		// Advanced functions setter
		public Aries.Http.Util.IRetryStrategy RetryStrategy
		{
			get;
			set;
		}


		/// <summary>Request URL</summary>
		public string Url
		{
			get;
			private set;
		}

		/// <summary>HTTP method to use. Default is "POST"</summary>
		public string Method
		{
			get;
			private set;
		}

		/// <summary>Any headers with which you want to decorate the request</summary>
		public Dictionary<string, string> RequestHeader
		{
			get;
			private set;
		}

		/// <summary>Start request time, which is the beginning of the first execution</summary>
		public DateTime? RequestStartTime
		{
			get;
			private set;
		}

		/// <summary>Request payload plus problem header</summary>
		public TelvonexReqContainer<reqT> RequestContainer
		{
			get;
			private set;
		}

		/// <summary>Request container in base class</summary>
		public TelvonexReqContainer BaseRequestContainer
		{
			get
			{
				return RequestContainer;
			}
		}

		/// <summary>Request payload</summary>
		public reqT RequestPayload
		{
			get;
			private set;
		}

		/// <summary>Response headers from the server</summary>
		public Dictionary<string, string> ResponseHeader
		{
			get;
			private set;
		}

		/// <summary>HTTP status code from the server</summary>
		public int HttpErrorStatusCode
		{
			get;
			private set;
		}

		/// <summary>Response payload plus problem header</summary>
		public TelvonexResContainer<resT> ResponseContainer
		{
			get;
			private set;
		}

		/// <summary>Response container in base class</summary>
		public TelvonexResContainer BaseResponseContainer
		{
			get
			{
				return ResponseContainer;
			}
		}

		/// <summary>Response payload</summary>
		public resT ResponsePayload
		{
			get;
			private set;
		}

		/// <summary>First response error</summary>
		public TelvonexResError FirstResError
		{
			get;
			private set;
		}

		/// <summary>The handler that is invoked if response is received on success and not contains any logical errors</summary>
		public Action<ITelvonexAPI<reqT, resT>> OnSuccess
		{
			get;
			set;
		}

		/// <summary>The handler that is invoked if response is received on success but contains any logical errors</summary>
		public Action<ITelvonexAPI<reqT, resT>> OnLogicalError
		{
			get;
			set;
		}

		public Action<ITelvonexAPI<reqT, resT>> OnCancel
		{
			get;
			set;
		}

		virtual protected TelvonexReqContainer<reqT> createContainer(reqT requestPayload)
		{
			return new TelvonexReqContainer<reqT>(requestPayload);
		}
		#endregion

		#region communication implementation

		protected abstract void createConnection(Action<Connection> callback);

		public Connection connection
		{
			get;
			private set;
		}

		public bool Active
		{
			get;
			private set;
		}

		public bool EnableErrorUI
		{
			get;
			set;
		}

		/// <summary>Send a request using connection asynchronously when coroutine is run</summary>
		public IEnumerator Start()
		{
			// A request already in flight is not restarted; the same enumerator is returned.
			if (requesting) return this;

			if (!RequestStartTime.HasValue)
			{
				RequestStartTime = DateTime.Now;
			}
			// Reset statuses from the previous attempt
			ResponseContainer = null;
			FirstResError = null;
			HttpErrorStatusCode = 0;
			// Reset statuses
			Active = true;
			requesting = true;
			// Create underlying WWW
			createConnection((conn) =>
			{
				this.connection = conn;
				conn.Start();
			});
			return this;
		}

		/// <summary>
		/// Make a request active again so we can use it again on PayloadPool
		/// </summary>
		public void MakeActive()
		{
			Active = true;
		}

		/// <summary>Cancel action</summary>
		public void Cancel()
		{
			if (requesting)
			{
				connection.Cancel();
			}
			else
			{
				onCancel();
			}
		}

		abstract protected void decodeResponse(WWW www, Action<TelvonexResContainer<resT>, AriesHttpException> callback);

		#endregion

		// internal actions

		virtual protected void onFinish(WWW www)
		{
			requesting = false;
			ResponseHeader = www.responseHeaders;
			if (WWWExt.HasErrorStatusCode(www))
			{
				HttpErrorStatusCode = WWWExt.ErrorStatusCode(www);
			}
			if (ResponseHeader.ContainsKey("X-ACTION-FINISHED"))
			{
				ActionTime.Update();
			}

			string actionToken;
			if (ResponseHeader.TryGetValue("X-ACTION-TOKEN", out actionToken))
			{
				TelvonexUserInfo.ActionToken = actionToken;
			}
			decodeResponse(www, onDecodedResponse);
		}

		protected void onDecodedResponse(TelvonexResContainer<resT> container, AriesHttpException ex)
		{
			Active = false;
			dispatchActions(container, ex);
		}

		/// <summary>
		/// DefaultFinishHandler runs on every decoded response, including ones with logical errors.
		/// When DefaultLogicalErrorHandler is set, OnLogicalError runs only if that handler calls
		/// the given continuation.
		/// </summary>
		protected void dispatchActions(TelvonexResContainer<resT> container, AriesHttpException ex)
		{
			ResponseContainer = container;
			if (container != null)
			{
				ResponsePayload = container.payload;
			}

			if (ex != null)
			{
				// on error
				if (DefaultErrorHandler != null)
				{
					DefaultErrorHandler(this, ex);
				}
			}
			else
			{
				// on success
				if (DefaultFinishHandler != null)
				{
					DefaultFinishHandler(this);
				}
				if (container.HasError())
				{
					FirstResError = container.errors[0];

					if (DefaultLogicalErrorHandler != null)
					{
						DefaultLogicalErrorHandler(this, () => {
							if (OnLogicalError != null)
							{
								OnLogicalError(this);
							}
						});
					}
					else if (OnLogicalError != null)
					{
						OnLogicalError(this);
					}
				}
				else
				{
					if (OnSuccess != null)
					{
						OnSuccess(this);
					}
				}
			}
		}

		virtual protected void onCancel()
		{
			requesting = false;
			Active = false;

			if (DefaultCancelHandler != null)
			{
				DefaultCancelHandler(this);
			}
			if (OnCancel != null)
			{
				OnCancel(this);
			}
		}

		// For IEnumerator interface
		public bool MoveNext()
		{
			// The coroutine keeps going until the response is decoded or the request is cancelled.
			return requesting ||  Active;
		}

		public void Reset()
		{
			// just dummy
		}

		public System.Object Current
		{
			get
			{
				return connection;
			}
		}

	}
}
