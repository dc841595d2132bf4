/*
 * Drives a purchase from the age check to the point where the handler can confirm it, reporting
 * each stage to an IPurchaseGameLibOrderEventHandler. OrderPropriety starts the process, verifies
 * age and fetches the order. For age group 3 it also checks the purchase alert before handing the
 * order to OnOrderPurchase. OrderSubmit then sends the order the handler chose. Success and
 * limitation outcomes are delivered inside OnProcessFinished, while server errors go through
 * OnProcessFailure to the matching failure callback.
 */
using Aries.GameLib;
using Aries.Purchase;
using QuaviNex;
using UniRx;

namespace Aries.Purchase
{
    public class PurchaseGameLibOrderSequence : PurchaseGameLibSequence
    {
        private readonly IPurchaseGameLibOrderEventHandler eventHandler;

        public PurchaseGameLibOrderSequence(IPurchaseGameLibOrderEventHandler eventHandler)
        {
            this.eventHandler = eventHandler;
        }

        public void OrderPropriety(Product product)
        {
            eventHandler.OnProcessStart();

            PurchaseGameLibAgeManager.VerifyAge(
                (ageVerification) =>
                {
                    // Group 0 is treated as unregistered. The handler gets a retry action that
                    // reruns the whole OrderPropriety, calling OnProcessStart again and rereading
                    // the age cache, so the retry sees a new group only after RegisterAge has
                    // cleared that cache.
                    if (ageVerification.getGroup() == 0)
                    {
                        eventHandler.OnProcessFinished(() =>
                        {
                            eventHandler.OnOrderFailureByUnregisteredAge(() =>
                                {
                                    OrderPropriety(product);
                                }

                            );
                        });
                    }
                    else
                    {
                        proprietyOrder(product, ageVerification);
                    }
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnOrderProprietyFailure);
                }
            );
        }

        private void proprietyOrder(Product product, AgeVerification ageVerification)
        {
            PurchaseGameLibOrderManager.GetOrder(
                product.getProductId(),
                (Order order) =>
                {
                    // Only group 3 goes through the alert check; every other group reaches
                    // OnOrderPurchase directly.
                    if (ageVerification.getGroup() == 3)
                    {
                        proprietyAlert(order, product, ageVerification);
                    }
                    else
                    {
                        eventHandler.OnProcessFinished(() =>
                        {
                            eventHandler.OnOrderPurchase(order, product, ageVerification);
                        });
                    }
                },
                () =>
                {
                    // Runs when GetOrder maps error 16002 to a minor limitation; the handler
                    // receives the age data along with it.
                    eventHandler.OnProcessFinished(() =>
                    {
                        eventHandler.OnPurchaseMinorChargeLimitation(ageVerification);
                    });
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnOrderProprietyFailure);
                }
            );
        }

        private void proprietyAlert(Order order, Product product, AgeVerification ageVerification)
        {
            PurchaseGameLibAlertManager.QueryPurchaseAlert(
                product,
                (alert) =>
                {
                    // When DisplayAlert is set, the flow stops at OnPurchaseAlertLimitation, and
                    // this sequence issues no OnOrderPurchase for that order.
                    if (alert.DisplayAlert)
                    {
                        eventHandler.OnProcessFinished(() =>
                        {
                            eventHandler.OnPurchaseAlertLimitation(order, alert);
                        });
                    }
                    else
                    {
                        eventHandler.OnProcessFinished(() =>
                        {
                            eventHandler.OnOrderPurchase(order, product, ageVerification);
                        });
                    }
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnOrderProprietyFailure);
                }
            );
        }

        public void OrderSubmit(Order order)
        {
            eventHandler.OnProcessStart();

            PurchaseGameLibOrderManager.OrderSubmit(
                order,
                () =>
                {
                    // The balance has just changed, so the cached value is dropped before the
                    // handler's success callback can query it again.
                    PurchaseGameLibBalanceManager.ClearCache();
                    eventHandler.OnProcessFinished(eventHandler.OnOrderPurchaseSuccess);
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnOrderPurchaseFailure);
                }
            );
        }
    }
}
