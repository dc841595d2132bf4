/*
 * A second scheduler whose concurrency limit comes from GetMaxConcurrentLocalConnection. Its
 * static signal fields point at the same instances as ConnectionOperationScheduler's, so a
 * listener added through either class sees the same dispatches.
 */
using UnityEngine;
using Aries.Coroutines;
using Aries.Signals;
using Aries.Http;
using Aries.Common;


namespace Aries.Http {
    public class LocalConnectionOperationScheduler : OperationScheduler<ConnectionOperationScheduler> {
        public LocalConnectionOperationScheduler() {
            maxConcurrent = Aries.Common.DefaultContainer.Resolve<IConnectionConfig>().GetMaxConcurrentLocalConnection();
        }

        public static Signal<IConnectionOperation> OnWwwFinish
            = ConnectionOperationScheduler.OnWwwFinish;
        public static Signal<IConnectionOperation, AriesHttpException> OnConnectionError
            = ConnectionOperationScheduler.OnConnectionError;
        public static Signal<IConnectionOperation> OnWwwCancel
            = ConnectionOperationScheduler.OnWwwCancel;
    }
}
