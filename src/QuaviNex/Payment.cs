using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuaviNex
{
    /// <summary>
    /// Static facade over one PaymentImpl instance; every call is forwarded to it.
    /// </summary>
    public class Payment : MonoBehaviour
    {
        /// <summary>
        /// Set only by initialize, so debug logging stays off until initialize has run.
        /// </summary>
        private static bool isDebugBuild;
        private const string GGL_LIBRARY_VERSION = "1.6.3";
        /// <summary>
        /// Created when the class is first used, before initialize runs.
        /// </summary>
        private static PaymentImpl mPaymentImpl = new PaymentImplAG();
        
        #region Public API

        public static string SDKVersion()
        {
            return GGL_LIBRARY_VERSION;
        }
        /// <summary>
        /// Initialize the GGL library.
        /// </summary>
        /// <param name='applicationId'>
        /// Application identifier.
        /// Set your application id.
        /// </param>
        /// <param name='applicationSecret'>
        /// Application secret.
        /// Set your secret code that was assigned to you.
        /// </param>
        public static void initialize(string applicationId, string applicationSecret, Dictionary<string, string> config)
        {
            // Logging is set up first so the debug flag read on the next line is valid.
            GGLLog.initialize();
            Payment.isDebugBuild = GGLLog.isDebugBuild();
            if (Payment.isDebugBuild)
            {
                Debug.Log(">>>> [C# layer] initialize");
            }
            mPaymentImpl.initialize(applicationId, applicationSecret, config);
            if (Payment.isDebugBuild)
            {
                Debug.Log("<<<< [C# layer] initialize");
            }
        }


        /// <summary>
        /// Authorize payment.
        /// This method needs to be called before doing payment.
        /// </summary>
        /// <param name='payload'>
        /// Payload.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.</param>
        public static void authorize(string payload,
                                     Action onSuccess,
                                     Action<int, string> onFailure)
        {
            if (Payment.isDebugBuild)
            {
                Debug.Log (">>>> [C# layer] authorize");
            }
            mPaymentImpl.authorize (payload, onSuccess, onFailure);
        }

        /// <summary>
        /// Registers the xu identifier.
        /// </summary>
        /// <param name='xUserId'>
        /// X user identifier. 
        /// </param>
        /// <param name='xAppId'>
        /// X application identifier.
        /// </param>
        public static void registerXuId(string xUserId, string xAppId,
                                        Action onSuccess,
                                        Action<int, string> onFailure)
        {
            if (Payment.isDebugBuild)
            {
                Debug.Log (">>>> [C# layer] registerXUserId");
            }
            mPaymentImpl.registerXuId (xUserId, xAppId, onSuccess, onFailure);
        }

        /// <summary>
        /// Registers the age.
        /// </summary>
        /// <param name='isMinor'>
        /// Is minor.
        /// </param>
        /// <param name='birthDay'>
        /// Birth day.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
		public static void registerAge(bool isMinor, string birthDay,
                                       Action           onSuccess,
                                       Action<int,string>     onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] registerAge start-----");
            }
            mPaymentImpl.registerAge(isMinor, birthDay, onSuccess, onFailure);
        }
        
        /// <summary>
        /// Verifies the age.
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void verifyAge(Action<AgeVerification> onSuccess,
                                     Action<int,string>     onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] verifyAge start-----");
            }
            mPaymentImpl.verifyAge(onSuccess, onFailure);
        }

        /// <summary>
        /// Gets the UUID.
        /// </summary>
        /// <returns>
        /// The UUID.
        /// </returns>
        public static string getUUID()
        {
            return mPaymentImpl.getUUID ();
        }

        /// <summary>
        /// Determines whether this instance is authorized.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is authorized; otherwise, <c>false</c>.
        /// </returns>
        public static bool isAuthorized()
        {
            return mPaymentImpl.isAuthorized ();
        }

        /// <summary>
        /// Queries the user id
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
		public static void queryXuid(Action<Xuid> onSuccess,
                                     Action<int,string>     onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryXuid start-----");
            }
            mPaymentImpl.queryXuid(onSuccess, onFailure);
        }

        /// <summary>
        /// Resets the authorization.
        /// Erase user authorization basic information
        /// Plaese call this method when user want to change device.
        /// </summary>
        public static void resetAuthorization()
        {
            if (Payment.isDebugBuild)
            {
                Debug.Log (">>>> [C# layer] resetAuthorization");
            }
            mPaymentImpl.resetAuthorization ();
            if (Payment.isDebugBuild)
            {
                Debug.Log ("<<<< [C# layer] resetAuthorization");
            }
        }
        
        /// <summary>
        /// Sign the specified data.
        /// This is need for the PaymentLib when it does the communication to the server.
        /// </summary>
        /// <param name='data'>
        /// Data.
        /// </param>
        public static string sign(string data)
        {
            if (Payment.isDebugBuild)
            {
                Debug.Log (">>>> [C# layer] sign");
            }
            String signingRequest = mPaymentImpl.sign (data);
            if (Payment.isDebugBuild)
            {
                Debug.Log ("<<<< [C# layer] signingRequest");
            }
            return signingRequest;
        }
    
        /// <summary>
        /// Queries the X user id, retrying when the query fails.
        /// </summary>
        /// <param name="onSuccess">A delegate that handles success.</param>
        /// <param name="onFailure">A delegate that handles failure.</param>
        /// <param name="retryCount">Sets retry count when query failed.</param>
        public static void queryXUserIdWithRetry(Action<Xuid> onSuccess,
                                                 Action<int,string>     onFailure,
                                                 int                    retryCount = 4)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryXUserIdWithRetry start-----");
            }
            mPaymentImpl.queryXUserIdWithRetry(onSuccess, onFailure, retryCount);
        }

        /// <summary>
        /// Requests the migration code.
        /// </summary>
        /// <param name='renew'>
        /// Renew.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void requestMigrationCode(int renew,
                                                Action<string> onSuccess,
                                                Action<int,string> onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("---[C# layer] reqeustMigrationCode start-----");
            }
            mPaymentImpl.requestMigrationCode(renew, onSuccess, onFailure);
        }

        /// <summary>
        /// Registers the migration password.
        /// </summary>
        /// <param name='password'>
        /// Password.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void registerMigrationPassword(string password,
                                                     Action onSuccess,
                                                     Action<int,string> onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("---[C# layer] registerMigrationPassword start-----");
            }
            mPaymentImpl.registerMigrationPassword(password, onSuccess, onFailure);
        }
        
        /// <summary>
        /// Verifies the migration code.
        /// </summary>
        /// <param name='code'>
        /// Code.
        /// </param>
        /// <param name='password'>
        /// Password.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void verifyMigrationCode(string code, string password,
                                               Action<MigrationCodeVerifyResult> onSuccess,
                                               Action<int, string>    onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("---[C# layer] verifyMigrationCode start-----");
            }
            mPaymentImpl.verifyMigrationCode(code, password, onSuccess, onFailure);
        }
        
        /// <summary>
        /// Gets the google account names.
        /// </summary>
        /// <returns>
        /// The google account names.
        /// </returns>
        public static string[] getGoogleAccountNames()
        {
            return mPaymentImpl.getGoogleAccountNames ();
        }
        
        public static void registerMigrationUserAccount(string account, string password,
                                                        Action onSuccess,
                                                        Action<int, string>    onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("---[C# layer] registerMigrationUserAccount start-----");
            }
            mPaymentImpl.registerMigrationUserAccount(account, password, onSuccess, onFailure);
        }
        
        /// <summary>
        /// Verifies the migration user account.
        /// </summary>
        /// <param name='account'>
        /// Account.
        /// </param>
        /// <param name='password'>
        /// Password.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void verifyMigrationUserAccount(string account, string password,
                                                      Action<MigrationVerifyResult> onSuccess,
                                                      Action<int, string>    onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("---[C# layer] verifyMigrationUserAccount start-----");
            }
            mPaymentImpl.verifyMigrationUserAccount(account, password, onSuccess, onFailure); 
        }

        /// <summary>
        /// Requests the migration.
        /// </summary>
        /// <param name='result'>
        /// Result.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void requestMigration(MigrationVerifyResult result,
                                            Action onSuccess,
                                            Action<int, string> onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("---[C# layer] requestMigration start-----");
            }
            mPaymentImpl.requestMigration(result, onSuccess, onFailure);
        }
        
        /// <summary>
        /// Queries the product list.
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void queryProductList(
                Action<ProductList> onSuccess,
                Action<int,string> onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryProductList start-----");
            }
            mPaymentImpl.queryProductList (onSuccess, onFailure);
        }


        /// <summary>
        /// Queries the order.
        /// This API is deprecated. Please use queryOrder(product)
        /// </summary>
        /// <param name="productId">Product id.</param>
        /// <param name="onSuccess">On success.</param>
        /// <param name="onFailure">On failure.</param>
        /// <param name="onSuccessNeedCaution">On success need caution.</param>
        public static void queryOrder (string productId, 
                                       Action<Order> onSuccess,
                                       Action<int,string> onFailure, 
                                       Action<Order> onSuccessNeedCaution)
        {
            if (Payment.isDebugBuild)
            {
                Debug.Log ("-----[C# layer] queryOrder start-----");
            }
            mPaymentImpl.queryOrder (productId, onSuccess, onFailure, onSuccessNeedCaution);
        }
        
        /// <summary>
        /// Queries the order.
        /// This needs product id and payment channel group id(that depends on the payment library's flavor).
        /// </summary>
        /// <param name="product">Product.</param>
        /// <param name="onSuccess">On success.</param>
        /// <param name="onFailure">On failure.</param>
        /// <param name="onSuccessNeedCaution">On success need caution.</param>
        public static void queryOrder(Product product,
                                      Action<Order> onSuccess,
                                      Action<int,string> onFailure,
                                      Action<Order> onSuccessNeedCaution)
        {
            if (Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryOrder start-----");
            }
            mPaymentImpl.queryOrder(product, onSuccess, onFailure, onSuccessNeedCaution);
        }

        /// <summary>
        /// Queries the unfinished order.
        /// </summary>
        /// <param name="onSuccess">On success.</param>
        /// <param name="onFailure">On failure.</param>
        public static void queryUnfinishedOrder(Action<Order> onSuccess,
                                                Action<int,string> onFailure)
        {
            if (Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryUnfinishedOrder start-----");
            }
            mPaymentImpl.queryUnfinishedOrder(onSuccess, onFailure); 
        }
        
        /// <summary>
        /// Submit the specified order.
        /// </summary>
        /// <param name='order'>
        /// Order.
        /// </param>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
		public static void submit(Order order, Action onSuccess, Action<int,string> onFailure)
        {
            if (Payment.isDebugBuild) 
            {
                Debug.Log ("-----[C# layer] submit start-----");
            }
            mPaymentImpl.submit (order, onSuccess, onFailure);
        }
        
		public static void confirmPurchaseTransaction(Action<bool> onSuccess, Action<int,string> onFailure)
        {
            if (Payment.isDebugBuild) 
            {
                Debug.Log (">>>> [C# layer] confirmPurchaseTransaction");
            }
            mPaymentImpl.confirmPurchaseTransaction (onSuccess,
                                                     onFailure);
        }

        /// <summary>
        /// Restores the order.
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void restoreOrder(Action onSuccess, Action<int,string> onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] restoreOrder start-----");
            }
            mPaymentImpl.restoreOrder(onSuccess, onFailure);
        }
        
        /// <summary>
        /// Queries the balance.
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
		public static void queryBalance(Action<Balance> onSuccess,
                                        Action<int,string>     onFailure,
                                        int days = -1)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryBalance start-----");
            }
            mPaymentImpl.queryBalance(onSuccess, onFailure, days);
        }
        
        /// <summary>
        /// Queries the balance list.
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <param name="onFailure"></param>
        /// <param name="offset">default value should be minus</param>
        /// <param name="limit">default value should be minus</param>
        /// <param name="days">default value should be minus</param>
        public static void queryBalanceList(Action<BalanceList> onSuccess,
                                        Action<int, string> onFailure,
                                        int offset,
                                        int limit,
                                        int days = -1)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryBalance start-----");
            }
            mPaymentImpl.queryBalanceList(onSuccess, onFailure, offset, limit, days);
        }

        /// <summary>
        /// Queries the transaction history.
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        /// <param name='offset'>
        /// Offset.
        /// </param>
        /// <param name='limit'>
        /// Limit.
        /// </param>
		public static void queryTransactionHistory(Action<TransactionHistory> onSuccess,
                                                   Action<int,string>     onFailure,
                                                   int                    offset, 
                                                   int                    limit)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryTransactionHistory start-----");
            }
            mPaymentImpl.queryTransactionHistory(onSuccess, onFailure, offset, limit);
        }
        
        /// <summary>
        /// Queries the refund balance.
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        public static void queryRefundBalance(Action<RefundBalance> onSuccess, 
                                              Action<int,string> onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryRefundBalance start-----");
            }
            mPaymentImpl.queryRefundBalance(onSuccess, onFailure);
        }

        /// <summary>
        /// Queries the country.
        /// </summary>
        /// <param name='onSuccess'>
        /// On success.
        /// </param>
        /// <param name='onFailure'>
        /// On failure.
        /// </param>
        [System.Obsolete]
        public static void queryCountry(Action<string> onSuccess, Action<int,string> onFailure)
        {
            if(Payment.isDebugBuild)
            {
                Debug.Log("-----[C# layer] queryCountry start-----");
            }
            mPaymentImpl.queryCountry(onSuccess, onFailure);
        }

        public static bool isDeviceChanged()
        {
            return mPaymentImpl.isDeviceChanged();
        }

		/// <summary>
		/// Unlike most calls here, this one writes no debug log.
		/// </summary>
		public static void updateUserToken (Action onSuccess, Action<int, string> onFailure)
		{
			mPaymentImpl.updateUserToken (onSuccess, onFailure);
		}

        public static bool isDeviceCompromised()
        {
            return mPaymentImpl.isDeviceCompromised();
        }

		public static string getAppId()
		{
			if (Payment.isDebugBuild)
			{
				Debug.Log (">>>> [C# layer] getAppId");
			}
			string appId = mPaymentImpl.getAppId ();
			if (Payment.isDebugBuild)
			{
				Debug.Log ("<<<< [C# layer] getAppId");
			}
			return appId;
		}

		public static void queryPurchaseAlert (Product product, Action<PurchaseAlert> onSuccess, Action<int,string> onFailure)
		{
			mPaymentImpl.queryPurchaseAlert (product, onSuccess, onFailure);
		}
		
		public static void queryPurchaseAlertSetting (Action<PurchaseAlertSetting> onSuccess, Action<int,string> onFailure)
		{
			mPaymentImpl.queryPurchaseAlertSetting (onSuccess, onFailure);
		}
		
		public static void updatePurchaseAlertSetting (PurchaseAlertSetting setting, Action onSuccess, Action<int,string> onFailure)
		{
			mPaymentImpl.updatePurchaseAlertSetting (setting, onSuccess, onFailure);
		}

        public static void queryTicketStatus (Action<List<Ticket>> onSuccess, Action<int,string> onFailure)
		{
			mPaymentImpl.queryTicketStatus (onSuccess, onFailure);
		}
		
        /// <summary>
        /// Get Error Object
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        public static PaymentError getError(int errorCode)
        {
            return mPaymentImpl.getError(errorCode);
        }
        #endregion Public API
    }
}
