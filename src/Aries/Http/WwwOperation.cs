/*
 * Runs one Unity WWW request as a scheduled operation. Each update call creates the WWW through
 * the factory on first use, watches its progress for a stall, and then settles the result as
 * succeeded or failed. A failure becomes an AriesHttpException whose reason is timeout, offline,
 * network error or an HTTP status class. The exception is stored in Error and passed to onError,
 * and when onError is set it also goes to OnConnectionError, which RetryHelper uses to suspend or
 * abandon the operation. Reset drops the WWW, so a resumed operation builds a new request from the
 * same factory.
 */
using UnityEngine;
using System;
using System.Threading;
using Aries.Common;
using Aries.Coroutines;
using Aries.Signals;
using Aries.Http;
using Aries.Http.Util;

namespace Aries.Http {
	public class WwwOperation : BasicOperation, IConnectionOperation {
		/// <summary>
		/// Internal failure kind given to processConnectionError, which maps it onto the wider
		/// AriesHttpException.Reason.
		/// </summary>
		public enum ErrorReason {
			NetworkError,
			Timeout
		}

		Func<WWW> wwwFactory;
		WWW www;
		Action<WWW> onFinish = null;
		Action<AriesHttpException> onError = null;
		Action onCancel = null;
        Action<WWW> onProgress = null;
		/// <summary>
		/// Time.time when the request started or when progress last rose. The timeout measures a
		/// stall since this moment, not the total duration.
		/// </summary>
		float startTime = 0;
        float progress = 0;
        bool waitUntilNetworkReachable = false;
        /// <summary>
        /// DateTime ticks after which waiting for the network gives up.
        /// </summary>
        long waitNetworkTimeout = 0;
		
		public WwwOperation(string url,
			                Func<WWW> wwwFactory,
			                float timeout,
			                Action<WWW> onFinish = null,
			                Action<AriesHttpException> onError = null,
			                Action onCancel = null,
                            Action<WWW> onProgress = null)
		{
			this.Url = url;
			this.wwwFactory = wwwFactory;
			this.Timeout = timeout;
			this.onFinish = onFinish;
			this.onError = onError;
            this.onProgress = onProgress;
            this.onCancel = onCancel;
		}

		/// <summary>
		/// Caller-defined data that this class never reads.
		/// </summary>
		public object Tag { get; set; }
		public float Timeout { get; set; }
		public string Url { get; private set; }
        public WWW Www { get { return www; } }

        /// <summary>
        /// Clearing www makes the next update call the factory again. Resetting progress to 0 lets
        /// the new request's progress register as a rise.
        /// </summary>
        public override void Reset() {
            base.Reset();
            www = null;
            progress = 0;
        }

		/// <summary>
		/// Runs onCancel and removes the reachability listener if a wait was registered. Always
		/// returns true.
		/// </summary>
		protected override bool cancel() {
			invokeCancel();

            if (waitUntilNetworkReachable) {
                ReachabilityNotifier.OnReachable.RemoveListener(onNetworkReachable);
            }
			return true;
		}
		
		protected override void update() {
            // www is null before the first start or after Reset. If setupWWW cannot start a
            // request, this update does nothing more.
            if (www == null) {
                if (!setupWWW()) {
                    return;
                }
            }

            bool isTimeOut = false;
			if (!www.isDone) {
                // Any rise in progress restarts the stall clock. With Timeout 30 and progress
                // stuck at 0.4 since Time.time 100, the request times out once Time.time reaches
                // 130. A step to 0.5 at 120 moves that point to 150.
                if (progress < www.progress) {
                    startTime = Time.time;
                    progress = www.progress;
                    invokeProgress(www);
                }
                else if (progress == www.progress && Timeout <= Time.time - startTime) {
	                isTimeOut = true;
                }

				// Still running and not stalled, so wait for a later update.
				if (!isTimeOut) return;
			}

			// Sends one last progress report once the request is done or has timed out.
			invokeProgress(www);

			// A status that is already set is left alone, and no callback runs again.
			if (resultStatus != null) {
				;
			}
			else if (www.error != null) {
                resultStatus = OperationResultStatus.Failed;
                processConnectionError(ErrorReason.NetworkError, www);
			}
			else if (isTimeOut) {
                resultStatus = OperationResultStatus.Failed;
				processConnectionError(ErrorReason.Timeout, www);
			}
			else {
				resultStatus = OperationResultStatus.Succeeded;
				invokeFinish(www);
			}
        }

        bool setupWWW() {
            // Unity's WWW has to be created on the main thread. On a background thread this
            // returns false, and a later update tries again.
            if (Thread.CurrentThread.IsBackground) return false;

            bool networkReachable = true;
            if (networkReachable) {
                www = wwwFactory(); 
                startTime = Time.time;
            }
            else {
                if (!waitUntilNetworkReachable) {
                    var unreachableArgs = new NetworkUnreachableArgs();
                    ConnectionOperationScheduler.OnNetworkUnreachable.Dispatch(unreachableArgs);
                    switch (unreachableArgs.WaitingApproach) {
                    case NetworkWaitingApproach.WaitAndError:
                    default:
                        waitUntilNetworkReachable = true;
                        // Stores an absolute deadline in ticks, 10000 ms from now with the default
                        // args.
                        waitNetworkTimeout = DateTime.Now.AddMilliseconds(unreachableArgs.WaitTimeoutMilliSeconds).Ticks;
                        // ネットワークへ復帰したときのコールバックを登録
                        ReachabilityNotifier.OnReachable.AddOnce(onNetworkReachable);
                        ReachabilityNotifier.ActivateOnce();
                        break;

                    case NetworkWaitingApproach.PauseScheduler:
                        // Pauses the whole connection scheduler instead of waiting per operation.
                        // www stays null, so setup is tried again once updates run.
                        OperationScheduler<ConnectionOperationScheduler>.Paused = true;
                        return false;
                    }
                }

                // けどタイムアウトしたら事故る
                var timeoutAt = waitNetworkTimeout;
                // Once the deadline passes, the listener is removed and the operation fails with
                // www still null, which processConnectionError reports as Offline.
                if (timeoutAt <= DateTime.Now.Ticks) {
                    ReachabilityNotifier.OnReachable.RemoveListener(onNetworkReachable);
                    resultStatus = OperationResultStatus.Failed;
                    processConnectionError(ErrorReason.NetworkError, www);
                }

                return false;
            }

            return true;
        }

        void onNetworkReachable() {
            // A callback that arrives after the deadline is ignored, and the deadline check in
            // setupWWW then fails the operation.
            if (DateTime.Now.Ticks < waitNetworkTimeout) {
                www = wwwFactory();
                startTime = Time.time;
            }
        }

        /// <summary>
        /// Chooses the reason: Timeout for a stall; Offline when there is no WWW; for a WWW without
        /// an error status, NetworkError if Reachability reports reachable and Offline if not;
        /// otherwise ClientError below 500 and ServerError from 500. For example, 404 gives
        /// ClientError and 503 gives ServerError.
        /// </summary>
        void processConnectionError(ErrorReason reason, WWW www) {
            AriesHttpException exception = null;
            if (reason == ErrorReason.Timeout) {
                // The WWW is still attached for its URL, but because it is unfinished it
                // contributes no response data.
                exception = new AriesHttpException(AriesHttpException.Reason.Timeout, "Request timeout", www);
            }
            else if(www == null) {
                exception = new AriesHttpException(AriesHttpException.Reason.Offline, "Network is offline");
            }
            else if (www.HasErrorStatusCode() == false) {

                if (Reachability.Reachable) {
                    exception = new AriesHttpException(AriesHttpException.Reason.NetworkError, www);
                }
                else {
                    exception = new AriesHttpException(AriesHttpException.Reason.Offline, "Network is offline", www);
                }
            }
            else {
                var errorStatusCode = www.ErrorStatusCode();
                if (errorStatusCode < 500) {
                    exception = new AriesHttpException(AriesHttpException.Reason.ClientError, www);
                }
                else {
                    exception = new AriesHttpException(AriesHttpException.Reason.ServerError, www);
                }
                
            }

            // Error is set before the callbacks run, so handlers can read it from the operation.
            Error = exception;
            invokeError(exception);
        }

        void invokeProgress(WWW www) {
            if (onProgress == null) return;

            // Exceptions thrown by the callback are swallowed, so they do not propagate into
            // update.
            try {
                onProgress(www);
            }
            catch(Exception){
                ;
            }
        }

		void invokeFinish(WWW www) {
			// Without onFinish, OnWwwFinish is not dispatched either.
			if (onFinish == null) return;

			try {
				onFinish(www);
			}
			catch(Exception){
				;
			}

			// The signal fires after the caller's callback has handled the response.
			ConnectionOperationScheduler.OnWwwFinish.Dispatch(this);
		}
		
		void invokeError(AriesHttpException exception) {
            // Without onError, OnConnectionError is not dispatched, so RetryHelper never sees this
            // failure.
            if (onError == null) return;
            
            try {
                onError(exception);
            }
			catch(Exception){
				;
			}
            ConnectionOperationScheduler.OnConnectionError.Dispatch(this, exception);
		}

		void invokeCancel() {
            if (onCancel == null) return;
            
            try {
                onCancel();
            }
            catch(Exception){
                ;
            }
			// Dispatched only when onCancel is set, after it has run.
			ConnectionOperationScheduler.OnWwwCancel.Dispatch(this);
		}

        /// <summary>
        /// Used in AbandonConnectionArg's log text: the type name followed by the URL.
        /// </summary>
        public override string ToString() {
            return string.Format("{0} {1}", GetType().Name, Url);
        }
	}
}
