/*
 * Declares the operations a payment backend must provide, from authorization and age checks
 * through migration, products, orders, balances and purchase alerts, and supplies the shared
 * callback plumbing. registerCallback hands GGLReceiver.Receiver one success handler and two
 * failure handlers per reply type. The success handler parses the reply text and passes the result
 * on; both failure handlers decode error_code and error_message and call onFailure. queryCountry
 * is the only operation with a default body.
 */
using System;
using System.Collections.Generic;

namespace QuaviNex
{
    /// <summary>
    /// What Payment forwards to. Each platform's implementation answers every call; native
    /// implementations store their callbacks with registerCallback and are answered through
    /// GGLReceiver.
    /// </summary>
    public abstract class PaymentImpl
    {
        /// <summary>
        /// Keys read from a failure reply's JSON by callFailure.
        /// </summary>
        private const string KEY_ERROR_CODE = "error_code";
        private const string KEY_ERROR_MESSAGE = "error_message";

        protected PaymentImpl()
        {
        }

        public abstract void initialize(string applicationId, string applicationSecret, Dictionary<string, string> config);
        public abstract string getAppId();
        public abstract string getUUID();
        public abstract bool isAuthorized();
        public abstract void resetAuthorization();
        public abstract string sign(string data);
        public abstract void authorize(string payload, Action onSuccess, Action<int, string> onFailure);
        public abstract void queryXuid(Action<Xuid> onSuccess, Action<int, string> onFailure);
        public abstract void queryXUserIdWithRetry(Action<Xuid> onSuccess, Action<int, string> onFailure, int retryCount = 4);
        public abstract void registerXuId(string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure);
        public abstract void registerAge(bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure);
        public abstract void verifyAge(Action<AgeVerification> onSuccess, Action<int, string> onFailure);
        public abstract void requestMigrationCode(int renew, Action<string> onSuccess, Action<int, string> onFailure);
        public abstract void registerMigrationPassword(string password, Action onSuccess, Action<int, string> onFailure);
        public abstract void verifyMigrationCode(string code, string password, Action<MigrationCodeVerifyResult> onSuccess, Action<int, string> onFailure);
        public abstract string[] getGoogleAccountNames();
        public abstract void registerMigrationUserAccount(string account, string password, Action onSuccess, Action<int, string> onFailure);
        public abstract void verifyMigrationUserAccount(string account, string password, Action<MigrationVerifyResult> onSuccess, Action<int, string> onFailure);
        public abstract void requestMigration(MigrationVerifyResult result, Action onSuccess, Action<int, string> onFailure);
        public abstract void queryProductList(Action<ProductList> onSuccess, Action<int, string> onFailure);
        public abstract void queryOrder(string productId, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution);
        public abstract void queryOrder(Product product, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution);
        public abstract void queryUnfinishedOrder(Action<Order> onSuccess, Action<int, string> onFailure);
        public abstract void submit(Order order, Action onSuccess, Action<int, string> onFailure);
        public abstract void confirmPurchaseTransaction(Action<bool> onSuccess, Action<int, string> onFailure);
        public abstract void restoreOrder(Action onSuccess, Action<int, string> onFailure);
        public abstract void queryBalance(Action<Balance> onSuccess, Action<int, string> onFailure, int days = -1);
        public abstract void queryBalanceList(Action<BalanceList> onSuccess, Action<int, string> onFailure, int offset, int limit, int days = -1);
        public abstract void queryTransactionHistory(Action<TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit);
        public abstract void queryRefundBalance(Action<RefundBalance> onSuccess, Action<int, string> onFailure);
        public abstract bool isDeviceChanged();
        public abstract void updateUserToken(Action onSuccess, Action<int, string> onFailure);
        public abstract bool isDeviceCompromised();
        public abstract void queryPurchaseAlert(Product product, Action<PurchaseAlert> onSuccess, Action<int, string> onFailure);
        public abstract void queryPurchaseAlertSetting(Action<PurchaseAlertSetting> onSuccess, Action<int, string> onFailure);
        public abstract void updatePurchaseAlertSetting(PurchaseAlertSetting setting, Action onSuccess, Action<int, string> onFailure);
        public abstract void queryTicketStatus(Action<List<Ticket>> onSuccess, Action<int, string> onFailure);
        public abstract PaymentError getError(int errorCode);

        /// <summary>
        /// Deprecated by the library. Implementations that keep no country answer with a failure.
        /// </summary>
        public virtual void queryCountry(Action<string> onSuccess, Action<int, string> onFailure)
        {
            // Fails immediately with code 0, before any reply type is registered; a caller with no
            // onFailure gets no answer at all.
            if (onFailure != null)
            {
                onFailure(0, "queryCountry is not supported");
            }
        }

        #region Callbacks through GGLReceiver

        /// <summary>
        /// Stores the callbacks for one reply type. A success reply calls onSuccess; a failure
        /// reply calls onFailure with the error code and message read from its data.
        /// </summary>
        public static void registerCallback(string type, Action onSuccess, Action<int, string> onFailure)
        {
            // Adapts to the generic form: the parser ignores the reply and returns null, and the
            // success wrapper drops that null and calls onSuccess with no arguments.
            registerCallback<object>(type, message => null, result => { if (onSuccess != null) onSuccess(); }, onFailure);
        }

        public static void registerCallback<T>(string type, Func<string, T> parse, Action<T> onSuccess, Action<int, string> onFailure)
        {
            // Registration is keyed by type alone, so calls sharing a reply type, such as the two
            // queryOrder overloads, hand GGLReceiver callbacks under the same key. Both failure
            // handlers go through callFailure, so the caller cannot tell them apart.
            GGLReceiver.Receiver.InitPaymentCallback(
                type,
                message =>
                {
                    // parse runs only when onSuccess is set, so a reply nobody listens for is
                    // never decoded.
                    if (onSuccess != null)
                    {
                        onSuccess(parse(message));
                    }
                },
                message => callFailure(message, onFailure),
                message => callFailure(message, onFailure));
        }

        private static void callFailure(string message, Action<int, string> onFailure)
        {
            // Returning before decoding skips parsing a reply no one will read.
            if (onFailure == null)
            {
                return;
            }
            var data = GGLVendor.MiniJSON.JsonDecode(message) as System.Collections.Hashtable;
            // Defaults reported when the reply is not a JSON object or lacks a key: code 0 and an
            // empty message.
            int code = 0;
            string text = string.Empty;
            if (data != null)
            {
                if (data[KEY_ERROR_CODE] != null)
                {
                    // The value is turned to text and parsed, so 1002 or "1002" both give 1002;
                    // text that is not an integer leaves code 0, since TryParse writes 0 on
                    // failure.
                    int.TryParse(data[KEY_ERROR_CODE].ToString(), out code);
                }
                if (data[KEY_ERROR_MESSAGE] != null)
                {
                    // Any value type is accepted and shown through ToString.
                    text = data[KEY_ERROR_MESSAGE].ToString();
                }
            }
            // Called once per failure reply even when neither key was present, giving (0, "").
            onFailure(code, text);
        }

        #endregion
    }
}
