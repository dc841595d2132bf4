/*
 * Loads what a shop screen shows: the coin balance and the product list. When the product type is
 * Ticket, ticket status is fetched first. Each public method calls OnProcessStart, runs one or two
 * Payment queries through the managers, and ends either with OnProcessFinished wrapping the result
 * callback or with OnProcessFailure on error.
 */
using System.Collections.Generic;
using Aries.GameLib;
using QuaviNex;
using UniRx;

namespace Aries.Purchase
{
    public class PurchaseGameLibProductSequence : PurchaseGameLibSequence
    {
        private readonly IPurchaseGameLibShopProductEventHandler eventHandler;

        public PurchaseGameLibProductSequence(IPurchaseGameLibShopProductEventHandler eventHandler)
        {
            this.eventHandler = eventHandler;
        }

        public void GetBalance()
        {
            eventHandler.OnProcessStart();

            // Clearing the cache makes QueryBalance go to the server, so this call fetches a
            // current balance instead of reusing the cached one.
            PurchaseGameLibBalanceManager.ClearCache();
            PurchaseGameLibBalanceManager.QueryBalance(
                (balance) =>
                {
                    eventHandler.OnProcessFinished(() =>
                    {
                        eventHandler.OnQueryBalance(balance);
                    });
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnQueryBalanceFailure);
                }
            );
        }

        public void GetProductList(GameLibProductType productType)
        {
            eventHandler.OnProcessStart();

            if (productType == GameLibProductType.Ticket)
            {
                getTicketProductList();
            }
            else
            {
                getProductList();
            }
        }

        private void getTicketProductList()
        {
            // The method group binds to the getProductList overload taking List<Ticket>, so ticket
            // status is fetched first and then passed on with the product list.
            PurchaseGameLibProductManager.GetTicketStatusList(
                this.getProductList,
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnQueryProductListFailure);
                }
            );
        }

        private void getProductList()
        {
            PurchaseGameLibProductManager.GetProductList(
                (list) =>
                {
                    // The handler is cast to IPurchaseGameLibProductEventHandler, so the object
                    // given to the constructor must implement that interface too, or this call
                    // fails on a null reference.
                    eventHandler.OnProcessFinished(() =>
                    {
                        (eventHandler as IPurchaseGameLibProductEventHandler).OnProductsPopulated(list);
                    });
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnQueryProductListFailure);
                }
            );
        }

        /// <summary>
        /// Works like the parameterless overload but forwards the ticket statuses alongside the
        /// products; if the product query fails, the statuses are discarded.
        /// </summary>
        private void getProductList(List<Ticket> ticketStatusList)
        {
            PurchaseGameLibProductManager.GetProductList(
                (list) =>
                {
                    eventHandler.OnProcessFinished(() =>
                    {
                        (eventHandler as IPurchaseGameLibProductEventHandler).OnProductsPopulated(list, ticketStatusList);
                    });
                },
                (code, message) =>
                {
                    OnProcessFailure(code, message, eventHandler.OnQueryProductListFailure);
                }
            );
        }
    }
}
