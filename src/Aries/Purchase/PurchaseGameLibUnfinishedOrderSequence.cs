/*
 * Checks for orders left unfinished and restores them, reporting to an
 * IPurchaseGameLibUnfinishedOrderEventHandler. Both methods call OnProcessStart and then end in
 * one of three ways: a result wrapped in OnProcessFinished, a classified error through
 * OnProcessFailure, or the order manager's nothing case.
 */
using Aries.GameLib;
using QuaviNex;
using UniRx;

namespace Aries.Purchase
{
    public class PurchaseGameLibUnfinishedOrderSequence : PurchaseGameLibSequence
    {
        private readonly IPurchaseGameLibUnfinishedOrderEventHandler eventHandler;

        public PurchaseGameLibUnfinishedOrderSequence(IPurchaseGameLibUnfinishedOrderEventHandler eventHandler)
        {
            this.eventHandler = eventHandler;
        }

        public void QueryUnfinishedOrder()
        {
            eventHandler.OnProcessStart();

            PurchaseGameLibOrderManager.QueryUnfinishedOrder(
                res =>
                {
                    eventHandler.OnProcessFinished(() =>
                    {
                        eventHandler.OnQueryUnfinishedOrder(res);
                    });
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnQueryUnfinishedOrderFailure);
                },
                () =>
                {
                    // The nothing case comes from error code 17000 in the order manager, not from
                    // an empty success result.
                    eventHandler.OnProcessFinished(eventHandler.OnQueryUnfinishedOrderNothing);
                }
            );
        }

        public void RestoreOrder()
        {
            eventHandler.OnProcessStart();

            PurchaseGameLibOrderManager.RestoreOrder(
                () =>
                {
                    eventHandler.OnProcessFinished(eventHandler.OnRestoreOrderFinished);
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnRestoreOrderFailure);
                },
                () =>
                {
                    // RestoreOrder reuses OnQueryUnfinishedOrderNothing for its nothing case; the
                    // handler has no restore-specific callback for it.
                    eventHandler.OnProcessFinished(eventHandler.OnQueryUnfinishedOrderNothing);
                }
            );
        }
    }
}
