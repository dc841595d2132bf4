/*
 * Base for the purchase sequences: OnProcessFailure turns a raw Payment error code into a
 * GameLibErrorModel and hands it to the given failure callback.
 */
using System;
using Aries.GameLib;
using QuaviNex;
using UniRx;

namespace Aries.Purchase
{
    public class PurchaseGameLibSequence
    {
        public PurchaseGameLibSequence()
        {
        }

        protected void OnProcessFailure(int code, string message, Action<GameLibErrorModel> action)
        {
            var errorModel = GameLibErrorClassification.GetPaymentErrorModel(Payment.getError(code).ErrorCode);
            action(errorModel);
        }
    }
}
