using System;
using System.Collections.Generic;
using Aries.GameLib;

namespace Aries.Purchase
{
    /// <summary>
    /// Receives the outcome of PurchaseGameLibOrderSequence: the order can be bought, needs an age,
    /// hits the minor or alert limit, or fails; then the submit's success or failure.
    /// </summary>
    public interface IPurchaseGameLibOrderEventHandler : IPurchaseGameLibEventHandler
    {
        void OnOrderPurchase(QuaviNex.Order order, QuaviNex.Product product, QuaviNex.AgeVerification ageVerification);
        /// <summary>
        /// The retry action starts the order check again once an age is registered.
        /// </summary>
        void OnOrderFailureByUnregisteredAge(Action action);
        void OnPurchaseAlertLimitation(QuaviNex.Order order, QuaviNex.PurchaseAlert alert);
        void OnPurchaseMinorChargeLimitation(QuaviNex.AgeVerification ageVerification);
        void OnOrderProprietyFailure(GameLibErrorModel errorModel);

        void OnOrderPurchaseSuccess();
        void OnOrderPurchaseFailure(GameLibErrorModel errorModel);
    }

    /// <summary>
    /// Receives the product list; the ticket form also gets the ticket status list.
    /// </summary>
    public interface IPurchaseGameLibProductEventHandler : IPurchaseGameLibEventHandler
    {
        void OnProductsPopulated(QuaviNex.ProductList productList);
        void OnProductsPopulated(QuaviNex.ProductList productList, List<QuaviNex.Ticket> ticketStatusList);
    }

    /// <summary>
    /// What PurchaseGameLibProductSequence reports: the balance and the product list's failure.
    /// The list itself goes to IPurchaseGameLibProductEventHandler.
    /// </summary>
    public interface IPurchaseGameLibShopProductEventHandler : IPurchaseGameLibBalanceEventHandler
    {
        void OnQueryProductListFailure(GameLibErrorModel errorModel);
    }

    /// <summary>
    /// What PurchaseGameLibCoinLogSequence reports: the balance and the coin history pages.
    /// </summary>
    public interface IPurchaseGameLibShopCoinLogEventHandler : IPurchaseGameLibBalanceEventHandler, IPurchaseGameLibCoinLogEventHandler
    {
    }

    /// <summary>
    /// Receives an order left unfinished by an earlier run, and the result of restoring it.
    /// </summary>
    public interface IPurchaseGameLibUnfinishedOrderEventHandler : IPurchaseGameLibEventHandler
    {
        void OnQueryUnfinishedOrder(QuaviNex.Order order);
        void OnQueryUnfinishedOrderFailure(GameLibErrorModel errorModel);
        /// <summary>
        /// No order was left unfinished; also the restore's answer when there was nothing to restore.
        /// </summary>
        void OnQueryUnfinishedOrderNothing();
        void OnRestoreOrderFinished();
        void OnRestoreOrderFailure(GameLibErrorModel errorModel);
    }
}
