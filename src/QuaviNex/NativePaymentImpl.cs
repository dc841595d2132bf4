/*
 * Implements most PaymentImpl calls for native store plugins by registering the caller's callbacks
 * under a fixed reply type name, together with a parser from the reply's JSON text to the result
 * type. Calls with no result data register only the success and failure actions. Some types are
 * shared: both queryOrder overloads use "queryForOrder" and both Xuid queries use "queryXUserId".
 * Where only one field of the reply matters, readString, readBool and readDouble decode the JSON
 * and fall back to an empty string, false or 0 instead of failing. Members not overridden here
 * stay abstract for subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GGLVendor;

namespace QuaviNex
{
    /// <summary>
    /// Base of the implementations that talk to a native store plugin: each call stores its
    /// callbacks under the reply type that GGLReceiver is messaged with; the subclass then calls
    /// the plugin. The replies are turned into the library's objects here.
    /// </summary>
    public abstract class NativePaymentImpl : PaymentImpl
    {
        protected NativePaymentImpl()
        {
        }

        public override void authorize(string payload, Action onSuccess, Action<int, string> onFailure)
        {
            // Success carries no data, so the non-generic registerCallback is used and the reply
            // body is ignored; the payload argument is not part of the registration.
            registerCallback("payment_initialized", onSuccess, onFailure);
        }

        public override void queryXuid(Action<Xuid> onSuccess, Action<int, string> onFailure)
        {
            // The reply JSON is handed whole to the Xuid constructor, which does the field
            // reading.
            registerCallback("queryXUserId", json => new Xuid(json), onSuccess, onFailure);
        }

        public override void queryXUserIdWithRetry(Action<Xuid> onSuccess, Action<int, string> onFailure, int retryCount = 4)
        {
            // Registers under the same "queryXUserId" type as queryXuid, with the same parser;
            // retryCount plays no part in this registration.
            registerCallback("queryXUserId", json => new Xuid(json), onSuccess, onFailure);
        }

        public override void registerXuId(string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("registerXUserID", onSuccess, onFailure);
        }

        public override void registerAge(bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("registerAge", onSuccess, onFailure);
        }

        public override void verifyAge(Action<AgeVerification> onSuccess, Action<int, string> onFailure)
        {
            registerCallback("verifyAge", json => new AgeVerification(json), onSuccess, onFailure);
        }

        public override void requestMigrationCode(int renew, Action<string> onSuccess, Action<int, string> onFailure)
        {
            // Only the "migration_code" field is kept; a missing field or undecodable reply gives
            // an empty string rather than a failure.
            registerCallback("requestMigrationCode", json => readString(json, "migration_code"), onSuccess, onFailure);
        }

        public override void registerMigrationPassword(string password, Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("registerMigrationPassword", onSuccess, onFailure);
        }

        public override void verifyMigrationCode(string code, string password, Action<MigrationCodeVerifyResult> onSuccess, Action<int, string> onFailure)
        {
            registerCallback("verifyMigrationCode", json => new MigrationCodeVerifyResult(json), onSuccess, onFailure);
        }

        public override void registerMigrationUserAccount(string account, string password, Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("registerMigrationUserAccount", onSuccess, onFailure);
        }

        public override void verifyMigrationUserAccount(string account, string password, Action<MigrationVerifyResult> onSuccess, Action<int, string> onFailure)
        {
            registerCallback("verifyMigrationUserAccount", json => new MigrationVerifyResult(json), onSuccess, onFailure);
        }

        public override void requestMigration(MigrationVerifyResult result, Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("requestMigration", onSuccess, onFailure);
        }

        public override void queryProductList(Action<ProductList> onSuccess, Action<int, string> onFailure)
        {
            registerCallback("queryForProductList", json => new ProductList(json), onSuccess, onFailure);
        }

        public override void queryOrder(string productId, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
        {
            // Both overloads register identically, so the order reply is handled the same whether
            // the caller named a product ID or passed a Product.
            registerOrderCallback(onSuccess, onFailure, onSuccessNeedCaution);
        }

        public override void queryOrder(Product product, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
        {
            registerOrderCallback(onSuccess, onFailure, onSuccessNeedCaution);
        }

        /// <summary>An order that needs caution goes to onSuccessNeedCaution.</summary>
        private static void registerOrderCallback(Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
        {
            registerCallback<Order>("queryForOrder", json => new Order(json), order =>
            {
                // If needCaution is true and a caution callback is given, the order goes to
                // onSuccessNeedCaution. If needCaution is true but that callback is null, it falls
                // through to onSuccess. If needCaution is false, it goes to onSuccess. With both
                // callbacks null the order is dropped without notice.
                if (order.getNeedCaution() && onSuccessNeedCaution != null)
                {
                    onSuccessNeedCaution(order);
                }
                else if (onSuccess != null)
                {
                    onSuccess(order);
                }
            }, onFailure);
        }

        public override void queryUnfinishedOrder(Action<Order> onSuccess, Action<int, string> onFailure)
        {
            registerCallback("queryUnfinishedOrder", json => new Order(json), onSuccess, onFailure);
        }

        public override void submit(Order order, Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("purchase", onSuccess, onFailure);
        }

        public override void confirmPurchaseTransaction(Action<bool> onSuccess, Action<int, string> onFailure)
        {
            // The result is whether "child_purchase" is the JSON boolean true; a missing key, the
            // string "true" or a number all yield false.
            registerCallback("confirmPurchaseTransaction", json => readBool(json, "child_purchase"), onSuccess, onFailure);
        }

        public override void restoreOrder(Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("restoreOrder", onSuccess, onFailure);
        }

        public override void queryBalance(Action<Balance> onSuccess, Action<int, string> onFailure, int days = -1)
        {
            registerCallback("queryBalance", json => new Balance(json), onSuccess, onFailure);
        }

        public override void queryBalanceList(Action<BalanceList> onSuccess, Action<int, string> onFailure, int offset, int limit, int days = -1)
        {
            // The reply type differs from the method name ("queryBalanceUntilExpireDate"), and the
            // paging and days arguments do not enter the registration.
            registerCallback("queryBalanceUntilExpireDate", json => new BalanceList(json), onSuccess, onFailure);
        }

        public override void queryTransactionHistory(Action<TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit)
        {
            registerCallback("queryTransactionHistory", json => new TransactionHistory(json), onSuccess, onFailure);
        }

        public override void queryRefundBalance(Action<RefundBalance> onSuccess, Action<int, string> onFailure)
        {
            registerCallback("queryRefundBalance", json => new RefundBalance(json), onSuccess, onFailure);
        }

        public override void queryCountry(Action<string> onSuccess, Action<int, string> onFailure)
        {
            // Overrides the base version, which always fails, with one that reads "country",
            // giving an empty string when the key is absent.
            registerCallback("queryCountry", json => readString(json, "country"), onSuccess, onFailure);
        }

        public override void queryPurchaseAlert(Product product, Action<PurchaseAlert> onSuccess, Action<int, string> onFailure)
        {
            registerCallback("queryPurchaseAlert", json => new PurchaseAlert(json), onSuccess, onFailure);
        }

        public override void queryPurchaseAlertSetting(Action<PurchaseAlertSetting> onSuccess, Action<int, string> onFailure)
        {
            // Two fields feed the setting: alert_purchase through readBool and threshold_amount
            // through readDouble, so a missing threshold becomes 0 and a missing flag false.
            registerCallback("queryPurchaseAlertSetting", json => new PurchaseAlertSetting(readBool(json, "alert_purchase"), readDouble(json, "threshold_amount")), onSuccess, onFailure);
        }

        public override void updatePurchaseAlertSetting(PurchaseAlertSetting setting, Action onSuccess, Action<int, string> onFailure)
        {
            registerCallback("updatePurchaseAlertSetting", onSuccess, onFailure);
        }

        /// <summary>The reply's "tickets" array, one Ticket each.</summary>
        public override void queryTicketStatus(Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
        {
            // The parser re-encodes each array element back to a JSON string because Ticket is
            // built from a string, not from a decoded table.
            registerCallback("queryTicketStatus", json =>
            {
                var tickets = new List<Ticket>();
                var data = MiniJSON.JsonDecode(json) as Hashtable;
                // A reply that is not an object, or whose "tickets" is missing or not an array,
                // yields an empty list, so onSuccess still runs with zero tickets.
                var list = data == null ? null : data["tickets"] as ArrayList;
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        tickets.Add(new Ticket(MiniJSON.JsonEncode(item)));
                    }
                }
                return tickets;
            }, onSuccess, onFailure);
        }

        /// <summary>
        /// Decodes the whole reply on each call. A non-object reply or a missing or null key gives
        /// string.Empty; otherwise it returns the value's ToString, so a number comes back as its
        /// text.
        /// </summary>
        private static string readString(string json, string key)
        {
            var data = MiniJSON.JsonDecode(json) as Hashtable;
            return data == null || data[key] == null ? string.Empty : data[key].ToString();
        }

        private static bool readBool(string json, string key)
        {
            var data = MiniJSON.JsonDecode(json) as Hashtable;
            // Only a value that decoded as a real bool counts; the is check guards the cast
            // against strings and numbers.
            return data != null && data[key] is bool && (bool)data[key];
        }

        private static double readDouble(string json, string key)
        {
            double value;
            // Parsed with invariant culture and float style, so "1500.5" gives 1500.5 and "1e3"
            // gives 1000; an empty string from readString or any unparseable text gives 0.
            return double.TryParse(readString(json, key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
