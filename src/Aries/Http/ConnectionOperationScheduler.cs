/*
 * Schedules connection operations up to a concurrency limit read from IConnectionConfig. It also
 * holds the static signals that WwwOperation dispatches on finish, error and cancel; RetryHelper
 * subscribes to the error and unreachable signals.
 */
using Aries.Common;
using Aries.Coroutines;
using Aries.Signals;
using Aries.Http;


namespace Aries.Http {
    public class ConnectionOperationScheduler : OperationScheduler<ConnectionOperationScheduler> {
        public ConnectionOperationScheduler() {
            // An IConnectionConfig must be registered in DefaultContainer before this scheduler is
            // constructed.
            maxConcurrent = DefaultContainer.Resolve<IConnectionConfig>().GetMaxConcurrentConnection();
        }

        public static Signal<IConnectionOperation> OnWwwFinish = new Signal<IConnectionOperation>();
        public static Signal<IConnectionOperation, AriesHttpException> OnConnectionError
            = new Signal<IConnectionOperation, AriesHttpException>();
        public static Signal<IConnectionOperation> OnWwwCancel = new Signal<IConnectionOperation>();
        public static Signal<NetworkUnreachableArgs> OnNetworkUnreachable = new Signal<NetworkUnreachableArgs>();
    }
}
