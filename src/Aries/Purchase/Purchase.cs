/*
 * Thin static wrappers over the Payment API that the purchase sequences call instead of Payment
 * directly. Most methods pass the caller's success and failure callbacks through unchanged. The
 * order manager sends chosen error codes to their own callbacks. The age, balance and coin-log
 * managers keep results in static fields, so repeat queries are answered without a server call
 * until the matching clear or reset method runs. The date helpers reformat strings for display,
 * and GetProductSaleType maps raw product fields onto a sale type. All cache state is static, so
 * every caller in the process shares it.
 */
using System;
using System.Collections.Generic;
using QuaviNex;

namespace Aries.Purchase
{
    /// <summary>
    /// Formats date strings for display; input that does not parse is returned unchanged, so
    /// callers show the raw text instead of nothing.
    /// </summary>
    public static class GameLibDateTimeConverter
    {
        public static string ConvertStandardDateTime(string stringTime)
        {
            DateTime dt;
            // TryParse reads the string with the current culture's rules and returns false for a
            // null input, so a null comes back as null.
            var isConverted = System.DateTime.TryParse(stringTime, out dt);

            if (isConverted)
            {
                // "HH" is the 24-hour clock, so 13:05 prints as "13:05" and 01:05 prints as
                // "01:05".
                return dt.ToString("yyyy-MM-dd HH:mm");
            }
            else
            {
                return stringTime;
            }
        }

        public static string ConvertDateTimeYmd(string stringTime)
        {
            DateTime dt;
            var isConverted = System.DateTime.TryParse(stringTime, out dt);

            if (isConverted)
            {
                // Drops the time part, giving a four-digit year with a zero-padded month and day.
                return dt.ToString("yyyy-MM-dd");
            }
            else
            {
                return stringTime;
            }
        }
    }

    #region PurchaseGameLibAgeManger
    /// <summary>
    /// Holds the most recent AgeVerification so the order sequence can check age repeatedly without
    /// another server round trip.
    /// </summary>
    public static class PurchaseGameLibAgeManager
    {
        /// <summary>
        /// Null means nothing is cached; only a successful verifyAge sets it, and ClearCache
        /// empties it.
        /// </summary>
        private static AgeVerification ageInfoCache;

        public static void RegisterAge(bool isMinor, string birthday, Action onSuccess, Action<int, string> onFailure)
        {
            // Clearing first makes the VerifyAge below go to the server, so the cache holds the
            // age just registered instead of the earlier status.
            ClearCache();

            Payment.registerAge(
                isMinor,
                birthday,
                () =>
                {
                    // The fresh verification result only refills the cache, since the caller's
                    // onSuccess takes no arguments; a failure in either the register step or the
                    // verify step reaches the same onFailure.
                    VerifyAge(
                        (res) =>
                        {
                            onSuccess();
                        },
                        onFailure
                    );
                },
                onFailure
            );
        }

        public static void VerifyAge(Action<AgeVerification> onSuccess, Action<int, string> onFailure)
        {
            // A cache hit calls onSuccess synchronously, before VerifyAge returns, while a miss
            // calls it later from the Payment callback.
            if (ageInfoCache != null)
            {
                onSuccess(ageInfoCache);

                return;
            }

            Payment.verifyAge(
                (res) =>
                {
                    // Only successes are cached; a failure leaves the field null, so the next call
                    // asks the server again.
                    ageInfoCache = res;

                    onSuccess(res);
                },
                onFailure
            );
        }

        public static void ClearCache()
        {
            ageInfoCache = null;
        }
    }
    #endregion

    #region PurchaseGameLibAlertManager
    public static class PurchaseGameLibAlertManager
    {
        public static void QueryPurchaseAlert(Product product, Action<PurchaseAlert> onSuccess, Action<int, string> onFailure)
        {
            Payment.queryPurchaseAlert(product, onSuccess, onFailure);
        }

        public static void QueryPurchaseAlertSetting(Action<PurchaseAlertSetting> onSuccess, Action<int, string> onFailure)
        {
            Payment.queryPurchaseAlertSetting(onSuccess, onFailure);
        }

        public static void UpdatePurchaseAlertSetting(bool alert, double thresholdAmount, Action onSuccess, Action<int, string> onFailure)
        {
            // The flag and threshold are wrapped into a PurchaseAlertSetting, the same type that
            // QueryPurchaseAlertSetting delivers.
            Payment.updatePurchaseAlertSetting(
                new PurchaseAlertSetting(alert, thresholdAmount),
                onSuccess,
                onFailure
            );
        }
    }
    #endregion

    #region PurchaseGameLibBalanceManager
    public static class PurchaseGameLibBalanceManager
    {
        private static Balance balanceCache;

        public static void QueryBalance(Action<Balance> onSuccess, Action<int, string> onFailure)
        {
            // Same cache pattern as the age manager: a cached Balance is returned at once, and
            // only ClearCache forces a fresh query. The order sequence clears it after a purchase,
            // and the product sequence clears it before showing the balance.
            if (balanceCache != null)
            {
                onSuccess(balanceCache);

                return;
            }

            Payment.queryBalance(
                (res) =>
                {
                    balanceCache = res;

                    onSuccess(res);
                },
                onFailure,
                -1
            );
        }

        public static void ClearCache()
        {
            balanceCache = null;
        }
    }
    #endregion

    #region PurchaseGameLibCoinLogManager
    public static class PurchaseGameLibCoinLogManager
    {
        /// <summary>
        /// Pages of transaction history keyed by pageNo alone; the field stays null until
        /// ResetHistoryCache runs, so that call must come before the first GetCoinLog.
        /// </summary>
        private static Dictionary<int, TransactionHistory> historyCache;

        public static void ResetHistoryCache()
        {
            historyCache = new Dictionary<int, TransactionHistory>();
        }

        public static void GetCoinLog(int pageNo, int limit, int offset, Action<TransactionHistory> onSuccess, Action<int, string> onFailure)
        {
            // Because the key is only pageNo, a cached page is returned whatever offset and limit
            // are passed; call ResetHistoryCache to fetch again with new values.
            if (historyCache.ContainsKey(pageNo))
            {
                onSuccess(historyCache[pageNo]);
            }
            else
            {
                // Offset is passed before limit here, the reverse of GetCoinLog's own parameter
                // order.
                Payment.queryTransactionHistory(
                    (history) =>
                    {
                        historyCache.Add(pageNo, history);

                        onSuccess(history);
                    },
                    onFailure,
                    offset,
                    limit
                );
            }
        }
    }
    #endregion

    #region PurchaseGameLibOrderManager
    public static class PurchaseGameLibOrderManager
    {
        public static void QueryUnfinishedOrder(Action<Order> onSuccess, Action<int, string> onFailure, Action onNothing)
        {
            Payment.queryUnfinishedOrder(
                onSuccess,
                (code, message) =>
                {
                    // Code 17000 goes to onNothing instead of onFailure; every other code passes
                    // through unchanged with its message.
                    if (code == 17000)
                    {
                        onNothing();
                    }
                    else
                    {
                        onFailure(code, message);
                    }
                }
            );
        }

        public static void RestoreOrder(Action onSuccess, Action<int, string> onFailure, Action onNothing)
        {
            Payment.restoreOrder(
                onSuccess,
                (code, message) =>
                {
                    // Same split as QueryUnfinishedOrder: 17000 reaches onNothing, and other codes
                    // reach onFailure.
                    if (code == 17000)
                    {
                        onNothing();
                    }
                    else
                    {
                        onFailure(code, message);
                    }
                }
            );
        }

        public static void OrderSubmit(Order order, Action onSuccess, Action<int, string> onFailure)
        {
            Payment.submit(order, onSuccess, onFailure);
        }

        /// <summary>
        /// Both of queryOrder's order callbacks forward to onSuccess, so the caller cannot tell
        /// them apart; error 16002 goes to onMinorLimitation and the rest go to onFailure.
        /// </summary>
        public static void GetOrder(string productId, Action<Order> onSuccess, Action onMinorLimitation, Action<int, string> onFailure)
        {
            Payment.queryOrder(
                productId,
                (order) =>
                {
                    onSuccess(order);
                },
                (code, message) =>
                {
                    if (code == 16002)
                    {
                        onMinorLimitation();
                    }
                    else
                    {
                        onFailure(code, message);
                    }
                },
                (order) =>
                {
                    onSuccess(order);
                }
            );
        }
    }
    #endregion

    #region PurchaseGameLibProductManager
    public static class PurchaseGameLibProductManager
    {
        public static void GetProductList(Action<ProductList> onSuccess, Action<int, string> onFailure)
        {
            Payment.queryProductList(onSuccess, onFailure);
        }

        public static void GetTicketStatusList(Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
        {
            Payment.queryTicketStatus(
                (list) =>
                {
                    onSuccess(list);
                },
                onFailure
            );
        }

        /// <summary>
        /// Checks run top to bottom and the first match wins. Example: campaignMode NONE,
        /// consumable LIMITED and a limitedCount equal to the int value of ZERO returns
        /// FirstLimited, and any other limitedCount returns CountLimited. INCREASE and PRICEDOWN
        /// ignore consumable and limitedCount entirely.
        /// </summary>
        public static GameLibProductSaleType GetProductSaleType(int campaignMode, int consumable, int limitedCount)
        {
            if (campaignMode == (int)GameLibProductCampaignMode.NONE && consumable != (int)GameLibProductConsumable.LIMITED)
            {
                return GameLibProductSaleType.CampaignNone;
            }

            if (campaignMode == (int)GameLibProductCampaignMode.NONE &&
                consumable == (int)GameLibProductConsumable.LIMITED &&
                limitedCount == (int)GameLibProductConsumable.ZERO)
            {
                return GameLibProductSaleType.FirstLimited;
            }

            if (campaignMode == (int)GameLibProductCampaignMode.NONE &&
                consumable == (int)GameLibProductConsumable.LIMITED &&
                limitedCount != (int)GameLibProductConsumable.ZERO)
            {
                return GameLibProductSaleType.CountLimited;
            }

            if (campaignMode == (int)GameLibProductCampaignMode.INCREASE)
            {
                return GameLibProductSaleType.Increase;
            }

            if (campaignMode == (int)GameLibProductCampaignMode.PRICEDOWN)
            {
                return GameLibProductSaleType.PriceDown;
            }

            if (campaignMode == (int)GameLibProductCampaignMode.INCREASE_LIMITED &&
                consumable == (int)GameLibProductConsumable.LIMITED)
            {
                return GameLibProductSaleType.IncreaseLimited;
            }

            // The limited campaign modes apply only to LIMITED products; with any other consumable
            // they fall back to CampaignNone.
            if (campaignMode == (int)GameLibProductCampaignMode.INCREASE_LIMITED &&
                consumable != (int)GameLibProductConsumable.LIMITED)
            {
                return GameLibProductSaleType.CampaignNone;
            }

            if (campaignMode == (int)GameLibProductCampaignMode.PRICE_DOWN_LIMITED &&
                consumable == (int)GameLibProductConsumable.LIMITED)
            {
                return GameLibProductSaleType.PriceDownLimited;
            }

            if (campaignMode == (int)GameLibProductCampaignMode.PRICE_DOWN_LIMITED &&
                consumable != (int)GameLibProductConsumable.LIMITED)
            {
                return GameLibProductSaleType.CampaignNone;
            }

            // Reached only for a campaignMode matching none of the five modes checked, since every
            // NONE, INCREASE_LIMITED and PRICE_DOWN_LIMITED combination returns above.
            return GameLibProductSaleType.Exception;
        }
    }
    #endregion

}
