/*
 * Fills the PaymentImpl contract without contacting any payment platform; every answer is built
 * locally. authorize only sets an in-memory flag, and several operations report success at once,
 * some with data built from fixed values or from the player's own user model. Most query,
 * migration and order operations fail straight away with code -6789, while submit always fails as
 * cancelled. A few methods call neither callback, so a caller waiting on one of them gets no
 * reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using QuaviNex;
using UnityEngine;
using Alice.Manager;
using Alice.Model.User;

namespace QuaviNex
{
    internal class PaymentImplAG : PaymentImpl
    {
        /// <summary>
        /// Reported by the XUID lookup, which never finds a stored value.
        /// </summary>
        private const int ERROR_CODE_QUERY_XUID_RETRY_LIMIT_EXCEEDED = 3000;
        private const string ERROR_MESSAGE_QUERY_XUID_RETRY_LIMIT_EXCEEDED = "Query XUID retry limit exceeded";

        /// <summary>
        /// Passed to onFailure by each operation this class does not carry out.
        /// </summary>
        private const int ERROR_CODE_NOT_IMPLMENT = -6789;
        private const string ERROR_MESSAGE_NOT_IMPLEMENT = "NOT_IMPLEMENT_IN_PAYMENT_IMPL, CONTACT_TARO_YAMADA";

        /// <summary>
        /// Starts false, becomes true in authorize and false again in resetAuthorization; only
        /// isAuthorized reads it.
        /// </summary>
        private bool mIsAuthorized;

        public PaymentImplAG() : base()
        {
        }


        /// <summary>
        /// Nothing is stored from the arguments; isAuthorized stays false until authorize runs.
        /// </summary>
        public override void initialize(string applicationId, string applicationSecret, Dictionary<string, string> config)
        {
        }

        public override string getAppId()
        {
            return string.Empty;
        }

        public override string getUUID()
        {
            return string.Empty;
        }

        public override bool isAuthorized()
        {
            return mIsAuthorized;
        }

        public override void resetAuthorization()
        {
            mIsAuthorized = false;
        }

        public override string sign(string data)
        {
            return string.Empty;
        }

        public override void authorize(string payload, Action onSuccess, Action<int, string> onFailure)
        {
            // The flag is set before onSuccess runs, so the callback already sees isAuthorized
            // true; if onSuccess throws, the exception becomes onFailure with code 0 and the flag
            // stays true.
            mIsAuthorized = true;
            try
            {
                onSuccess();
            }
            catch (Exception e)
            {
                onFailure(0, "Unknown Error: " + e.Message);
            }
        }

        /// <summary>
        /// Always null, so both XUID methods below fall through to their failure path.
        /// </summary>
        private Xuid getXUIDFromPrefs()
        {
            return null;
        }

        public override void queryXuid(Action<Xuid> onSuccess, Action<int, string> onFailure)
        {
            // Fails at once with -6789, unlike queryXUserIdWithRetry, which fails with 3000.
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        /// <summary>
        /// With no stored XUID this always ends in onFailure with code 3000 during the same call,
        /// without any wait.
        /// </summary>
        public override void queryXUserIdWithRetry(Action<Xuid> onSuccess, Action<int, string> onFailure, int retryCount = 0)
        {
            var xuid = getXUIDFromPrefs();

            if (null != xuid)
            {
                onSuccess(xuid);

                return;
            }

            queryXuidWithRetryAndDelay(onSuccess, onFailure, retryCount, 3);

        }

        private void queryXuidWithRetryAndDelay(Action<Xuid> onSuccess, Action<int, string> onFailure, int retryCount, float delay)
        {
            var xuid = getXUIDFromPrefs();

            if (null != xuid)
            {
                onSuccess(xuid);
            }
            else
            {
                onFailure(ERROR_CODE_QUERY_XUID_RETRY_LIMIT_EXCEEDED, ERROR_MESSAGE_QUERY_XUID_RETRY_LIMIT_EXCEEDED);
            }
        }

        public override void registerXuId(string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure)
        {
            // Arguments are ignored; onSuccess runs when given and onFailure never does.
            if (null != onSuccess)
            {
                onSuccess();
            }
        }

        public override void registerAge(bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure)
        {
            if (null != onSuccess)
            {
                onSuccess();
            }
        }

        public override void verifyAge(Action<AgeVerification> onSuccess, Action<int, string> onFailure)
        {
            // Nothing happens when onSuccess is null, since onFailure is never called here.
            if (null != onSuccess)
            {
                // Builds the JSON text that AgeVerification is constructed from: age_group "3", an
                // empty birthday and limit "0".
                System.Collections.Hashtable result = new System.Collections.Hashtable();
                result["age_group"] = "3";//Hard code for Korea story, since according to Korea law, everyone below 18 years old should be a minor
                result["birthday"] = string.Empty;
                result["limit"] = "0";
                string data = GGLVendor.MiniJSON.JsonEncode(result);

                AgeVerification ageVerufication = new AgeVerification(data);
                onSuccess(ageVerufication);
            }
        }

        /// <summary>
        /// Every migration step fails this way, except the two account methods below, which call
        /// nothing.
        /// </summary>
        public override void requestMigrationCode(int renew, Action<string> onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override void registerMigrationPassword(string password, Action onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override void verifyMigrationCode(string code, string password, Action<MigrationCodeVerifyResult> onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override string[] getGoogleAccountNames()
        {
            // Always a one-element array holding a fixed account name.
            return new string[] { "example@gmail.com" };
        }

        /// <summary>
        /// Neither callback is called, here or in verifyMigrationUserAccount.
        /// </summary>
        public override void registerMigrationUserAccount(string account, string password, Action onSuccess, Action<int, string> onFailure)
        {
        }

        public override void verifyMigrationUserAccount(string account, string password, Action<MigrationVerifyResult> onSuccess, Action<int, string> onFailure)
        {
        }

        public override void requestMigration(MigrationVerifyResult result, Action onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        /// <summary>
        /// Neither callback is called.
        /// </summary>
        public override void queryProductList(Action<ProductList> onSuccess, Action<int, string> onFailure)
        {
        }

        public override void queryOrder(string productId, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override void queryOrder(Product product, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
        {
            // Uses the product's id and so ends in the same -6789 failure; product must not be
            // null.
            queryOrder(product.getProductId(), onSuccess, onFailure, onSuccessNeedCaution);
        }

        public override void queryUnfinishedOrder(Action<Order> onSuccess, Action<int, string> onFailure)
        {
            // Reports code 17000 every time, so there is never an order left to finish.
            onFailure(17000,"There is no remain order");
        }

        /// <summary>
        /// Every order is answered with code 17100 as a cancelled transaction and onSuccess is
        /// never called; order must not be null because its product id is read first.
        /// </summary>
        public override void submit(Order order, Action onSuccess, Action<int, string> onFailure)
        {
            var message = string.Format("Do you want to buy one {0} ?", order.getProductId());

            onFailure(17100, "The payment transaction is canceled");
        }

        public override void confirmPurchaseTransaction(Action<bool> onSuccess, Action<int, string> onFailure)
        {
            var childPurchase = false;

            // Always reports false.
            onSuccess(childPurchase);
        }

        /// <summary>
        /// Reports success at once without checking any order.
        /// </summary>
        public override void restoreOrder(Action onSuccess, Action<int, string> onFailure)
        {
            if (null != onSuccess)
            {
                onSuccess();
            }
        }

        public override void queryBalance(Action<Balance> onSuccess, Action<int, string> onFailure, int days = -1)
        {
            // Reads the own user model; payCoin, freeCoin and Coin are each written as strings, so
            // payCoin 100 and freeCoin 20 become "100" and "20", and the total comes from Coin
            // itself, not from a sum computed here.
            var model = AriesSingleton<UserModelRepository>.Instance.GetOwn();

            System.Collections.Hashtable result = new System.Collections.Hashtable();
            result["balance_charge_gem"] = model.payCoin.ToString();
            result["balance_free_gem"] = model.freeCoin.ToString();
            result["balance_total_gem"] = model.Coin.ToString();

            string data = GGLVendor.MiniJSON.JsonEncode(result);

            Balance balance = new Balance(data);
            onSuccess(balance);
        }

        public override void queryBalanceList(Action<BalanceList> onSuccess, Action<int, string> onFailure, int offset, int limit, int days = -1)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override void queryTransactionHistory(Action<TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override void queryRefundBalance(Action<RefundBalance> onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override bool isDeviceChanged()
        {
            // Always false, as is isDeviceCompromised.
            return false;
        }

        public override void updateUserToken(Action onSuccess, Action<int, string> onFailure)
        {
            if (null != onSuccess)
            {
                onSuccess();
            }
        }

        public override bool isDeviceCompromised()
        {
            return false;
        }

        public override void queryPurchaseAlert(Product product, Action<PurchaseAlert> onSuccess, Action<int, string> onFailure)
        {
            // Built from an empty string and always passed to onSuccess; onFailure is never
            // called.
            PurchaseAlert purchaseAlert = new PurchaseAlert(string.Empty);
            onSuccess(purchaseAlert);
        }

        public override void queryPurchaseAlertSetting(Action<PurchaseAlertSetting> onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override void updatePurchaseAlertSetting(PurchaseAlertSetting setting, Action onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override void queryTicketStatus(Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
        {
            onFailure(ERROR_CODE_NOT_IMPLMENT, ERROR_MESSAGE_NOT_IMPLEMENT);
        }

        public override PaymentError getError(int errorCode)
        {
            // The resulting PaymentError carries the given code with an empty message, error_level
            // 2 and error_location 0, whatever the code.
            System.Collections.Hashtable result = new System.Collections.Hashtable();
            result.Add("error_code", errorCode);
            result.Add("error_message", string.Empty);
            result.Add("error_level", 2);
            result.Add("error_location", 0);
            string data = GGLVendor.MiniJSON.JsonEncode(result);
            return new PaymentError(data);
        }
    }
}
