/*
 * Decides what happens to a connection operation after ConnectionOperationScheduler reports an
 * error. Retryable failures are parked in a suspended list, and the rest are reset and cancelled.
 * Network-type reasons and non-404 HTTP errors are marked for suspension, and OnFilterConnection
 * listeners may overrule that choice. The first suspension while the list is empty raises
 * OnFirstError. Suspended operations wait until ResumeSuspendedConnections re-enqueues them or
 * CancelSuspendedConnections drops them. Install attaches the handlers, and Uninstall detaches
 * them and cancels whatever is still suspended.
 */
using UnityEngine;
using Aries.Signals;
using System;
using System.Collections.Generic;

namespace Aries.Http {
    public static class RetryHelper {
        /// <summary>
        /// Shared static list. Operations stay here until resumed or cancelled, and being in the
        /// list also stops a repeated error for the same operation from being handled twice.
        /// </summary>
        static List<IConnectionOperation> suspendedConnections = new List<IConnectionOperation>();
        /// <summary>
        /// Relays ConnectionOperationScheduler.OnNetworkUnreachable, but only while Install is in
        /// effect.
        /// </summary>
        public static Signal<NetworkUnreachableArgs> OnNetworkUnreachable = new Signal<NetworkUnreachableArgs>();
        /// <summary>
        /// Dispatched with the reason and message only when the suspended list goes from empty to
        /// one entry.
        /// </summary>
        public static Signal<AriesHttpException.Reason,string> OnFirstError = new Signal<AriesHttpException.Reason,string>();

        public class FilterConnectionArg {
            /// <summary>
            /// OnFilterConnection listeners may change NeedsSuspend; whatever value remains after
            /// dispatch decides between suspend and abandon.
            /// </summary>
            public FilterConnectionArg(AriesHttpException.Reason reason,
                                       IConnectionOperation ope, bool needsSuspend) {
                Reason = reason;
                ConnectionOperation = ope;
                NeedsSuspend = needsSuspend;
            }
            public AriesHttpException.Reason Reason { get; private set; }
            public IConnectionOperation ConnectionOperation { get; private set; }
            public bool NeedsSuspend { get; set; }
        }
        public static Signal<FilterConnectionArg> OnFilterConnection = new Signal<FilterConnectionArg>();

        /// <summary>
        /// Describes an operation that is about to be reset and cancelled. ToString gives a
        /// two-line log text.
        /// </summary>
        public class AbandonConnectionArg {
            public AbandonConnectionArg(AriesHttpException.Reason reason, IConnectionOperation ope) {
                Reason = reason;
                ConnectionOperation = ope;
            }
            public AriesHttpException.Reason Reason { get; private set; }
            public IConnectionOperation ConnectionOperation { get; private set; }

            public override string ToString() {
                return string.Format("[abandon] reason = {0}\n{1}",
                                     Reason.ToString(),
                                     ConnectionOperation);
            }
        }
        public static Signal<AbandonConnectionArg> OnAbandonConnection = new Signal<AbandonConnectionArg>();

        /// <summary>
        /// Until this runs, no error is suspended or abandoned by this helper.
        /// </summary>
        public static void Install() {
            ConnectionOperationScheduler.OnConnectionError.AddListener(connectionErrorHandler);
            ConnectionOperationScheduler.OnNetworkUnreachable.AddListener(networkReachableHandler);
        }

        public static void Uninstall() {
            ConnectionOperationScheduler.OnConnectionError.RemoveListener(connectionErrorHandler);
            ConnectionOperationScheduler.OnNetworkUnreachable.RemoveListener(networkReachableHandler);

            // Also cancels pending operations, so none stay suspended with no handler left to
            // resume them.
            CancelSuspendedConnections();
        }

        public static void ResumeSuspendedConnections() {
            // Copies and clears the list before re-enqueueing, so it is empty and ready to record
            // new failures. Reset makes each operation start over; WwwOperation.Reset, for
            // example, drops its WWW and progress.
            var connections = new List<IConnectionOperation>(suspendedConnections);
            suspendedConnections.Clear();
            connections.ForEach(ope => {
                                    ope.Reset();
                                    ConnectionOperationScheduler.Enqueue(ope);
                                });
        }

        public static void CancelSuspendedConnections() {
            // Each operation is reset and then cancelled, the same order used when abandoning one.
            suspendedConnections.ForEach(c => {
                                             c.Reset();
                                             c.Cancel();
                                         });
            suspendedConnections.Clear();
        }

        public static bool HasSuspendedConnection {
            get { return (0 < suspendedConnections.Count); }
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller that modifies it changes the helper's
        /// state.
        /// </summary>
        public static List<IConnectionOperation> SuspendedConnections {
            get { return suspendedConnections; }
        }

        static void networkReachableHandler(NetworkUnreachableArgs args) {
            OnNetworkUnreachable.Dispatch(args);
        }

        static void connectionErrorHandler(IConnectionOperation connectionOperation, AriesHttpException exception) {
            if (connectionOperation == null) return;

            // An operation that is already suspended is not added or reported a second time.
            if (suspendedConnections.Contains(connectionOperation)) {
                return;
            }

            bool needsSuspend = false;
            // For example, a Timeout is suspended, a ServerError with status 503 is suspended, a
            // ClientError with status 404 is abandoned, and a CallbackException is abandoned.
            switch (exception.ErrorReason) {
            case AriesHttpException.Reason.Offline:
            case AriesHttpException.Reason.Timeout:
            case AriesHttpException.Reason.NetworkError: 
                 needsSuspend = true;
                 break;
            case AriesHttpException.Reason.DecodeError:
            case AriesHttpException.Reason.ClientError:
            case AriesHttpException.Reason.ServerError: 
                // 404だったら再送はしない
                needsSuspend = ((int)exception.StatusCode != 404);
                break;
            
            case AriesHttpException.Reason.Unknown:
            case AriesHttpException.Reason.CallbackException:
            default:
                needsSuspend = false;
                break;
            }

            var arg = new FilterConnectionArg(exception.ErrorReason, connectionOperation, needsSuspend);
            // Listeners run before the decision and may overrule the default by setting
            // NeedsSuspend.
            OnFilterConnection.Dispatch(arg);

            if (!arg.NeedsSuspend) {
                // Listeners are told about the abandoned operation before it is reset and
                // cancelled.
                var abandonArg = new AbandonConnectionArg(exception.ErrorReason, connectionOperation);
                OnAbandonConnection.Dispatch(abandonArg);

                connectionOperation.Reset();
                connectionOperation.Cancel();
            }
            else {
                suspendedConnections.Add(connectionOperation);
                // Only the first suspension since the list was last emptied raises OnFirstError,
                // so several failures in a row produce one notification.
                if (suspendedConnections.Count == 1) {
                    // Prefers the raw message and falls back to the exception's Message when it is
                    // null or empty.
                    var errorMessage = (string.IsNullOrEmpty(exception.RawErrorMessage)) ? exception.Message : exception.RawErrorMessage;
                    OnFirstError.Dispatch(exception.ErrorReason, errorMessage);
                }
            }
        }
    }

}
