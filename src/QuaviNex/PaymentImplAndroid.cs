/*
 * Android implementation of the native payment layer that forwards each operation to a singleton
 * Java plugin object through Unity's JNI bridge. initialize copies the config dictionary into a
 * java.util.HashMap and passes it, together with the current Unity activity and the app
 * credentials, to the plugin's initializePayment. Synchronous getters return the Java result
 * directly. Asynchronous operations first hand their callbacks to the base override or to
 * PaymentImpl.registerCallback and only then fire a void Java call, so the callbacks are recorded
 * before the native call is made. Every call looks up the plugin instance again through two
 * private helpers that dispose the JNI wrappers afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuaviNex
{
  internal class PaymentImplAndroid : NativePaymentImpl
  {
    public PaymentImplAndroid()
    {
    }

    /// <summary>
    /// Fully qualified Java class whose static instance() method supplies the plugin object used by
    /// every call in this class.
    /// </summary>
    public static readonly string GGL_PLUGIN_CLASS = "net.jalsato.gamelib.ggllibraryunity.UnityPluginPayment";

    public override void initialize(string applicationId, string applicationSecret, Dictionary<string, string> config)
    {
      // Each using block releases its Java reference when the block ends, which is after
      // initializePayment has already received all of them.
      using (AndroidJavaClass payment_class = new AndroidJavaClass(GGL_PLUGIN_CLASS))
      using (AndroidJavaObject payment_obj = payment_class.CallStatic<AndroidJavaObject>("instance"))
      using (AndroidJavaClass player_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
      using (AndroidJavaObject activity = player_class.GetStatic<AndroidJavaObject>("currentActivity"))
      using (AndroidJavaObject hashMap = new AndroidJavaObject("java.util.HashMap"))
      {
        // パラメータを作成する
        IntPtr put = AndroidJNIHelper.GetMethodID(hashMap.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
        // The put method ID is looked up once on the HashMap class and reused. The args array is
        // reused too, and each iteration overwrites both slots before the JNI argument array is
        // built.
        object[] args = new object[2];
        foreach (KeyValuePair<string, string> kv in config)
        {
          // Keys and values are wrapped as java.lang.String objects and released right after put.
          // A config with 10 entries therefore creates and frees 20 Java strings, and an empty
          // config passes an empty map.
          using (AndroidJavaObject k = new AndroidJavaObject("java.lang.String", kv.Key))
          using (AndroidJavaObject v = new AndroidJavaObject("java.lang.String", kv.Value))
          {
            args[0] = k;
            args[1] = v;
            // Calls put through raw JNI with the cached method ID; the previous value that put
            // returns is discarded.
            AndroidJNI.CallObjectMethod(hashMap.GetRawObject(), put, AndroidJNIHelper.CreateJNIArgArray(args));
          }
        }
        // The Java side receives the activity, applicationId, applicationSecret and the filled map
        // in this order.
        payment_obj.Call("initializePayment", activity, applicationId, applicationSecret, hashMap);
      }
    }

    public override string getAppId()
    {
      return callInstanceMethod<string>(string.Empty, "getAppId");
    }

    public override string getUUID()
    {
      return callInstanceMethod<string>(string.Empty, "getUuid");
    }

    public override bool isAuthorized()
    {
      return callInstanceMethod<bool>(false, "isAuthorized");
    }

    public override void resetAuthorization()
    {
      callInstanceVoidMethod("resetAuthorization");
    }

    public override string sign(string data)
    {
      return callInstanceMethod<string>(string.Empty, "sign", data);
    }

    public override void authorize(string payload, Action onSuccess, Action<int, string> onFailure)
    {
      // Pattern shared by most async methods below: the base override runs first with the
      // callbacks, then the Java method is called with only the plain arguments.
      base.authorize(payload, onSuccess, onFailure);
      callInstanceVoidMethod("authorize", payload);
    }

    public override void queryXuid(Action<Xuid> onSuccess, Action<int, string> onFailure)
    {
      base.queryXuid(onSuccess, onFailure);
      callInstanceVoidMethod("queryXuid");
    }

    public override void queryXUserIdWithRetry(Action<Xuid> onSuccess, Action<int, string> onFailure, int retryCount = 4)
    {
      base.queryXUserIdWithRetry(onSuccess, onFailure, retryCount);
      // Calls the same Java method name as queryXuid but adds retryCount as an argument, so the
      // Java overload that takes an int is selected; retryCount defaults to 4.
      callInstanceVoidMethod("queryXuid", retryCount);
    }

    public override void registerXuId(string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure)
    {
      base.registerXuId(xUserId, xAppId, onSuccess, onFailure);
      callInstanceVoidMethod("registerXuid", xUserId, xAppId);
    }

    public override void registerAge(bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure)
    {
      base.registerAge(isMinor, birthDay, onSuccess, onFailure);
      callInstanceVoidMethod("registerAge", isMinor, birthDay);
    }

    public override void verifyAge(Action<AgeVerification> onSuccess, Action<int, string> onFailure)
    {
      base.verifyAge(onSuccess, onFailure);
      callInstanceVoidMethod("verifyAge");
    }

    public override void requestMigrationCode(int renew, Action<string> onSuccess, Action<int, string> onFailure)
    {
      base.requestMigrationCode(renew, onSuccess, onFailure);
      callInstanceVoidMethod("requestMigrationCode", renew);
    }

    public override void registerMigrationPassword(string password, Action onSuccess, Action<int, string> onFailure)
    {
      base.registerMigrationPassword(password, onSuccess, onFailure);
      callInstanceVoidMethod("registerMigrationPassword", password);
    }

    public override void verifyMigrationCode(string code, string password, Action<MigrationCodeVerifyResult> onSuccess, Action<int, string> onFailure)
    {
      base.verifyMigrationCode(code, password, onSuccess, onFailure);
      callInstanceVoidMethod("verifyMigrationCode", code, password);
    }

    public override string[] getGoogleAccountNames()
    {
      // Unity converts the returned Java String[] into a C# string array.
      return callInstanceMethod<string[]>(new string[] { }, "getGoogleAccountNames");
    }

    public override void registerMigrationUserAccount(string account, string password, Action onSuccess, Action<int, string> onFailure)
    {
      // Unlike the other async methods, this one does not go through the base override. It
      // registers the callbacks directly under a string key equal to the Java method name.
      PaymentImpl.registerCallback("registerMigrationUserAccount", onSuccess, onFailure);
      callInstanceVoidMethod("registerMigrationUserAccount", account, password);
    }

    public override void verifyMigrationUserAccount(string account, string password, Action<MigrationVerifyResult> onSuccess, Action<int, string> onFailure)
    {
      base.verifyMigrationUserAccount(account, password, onSuccess, onFailure);
      callInstanceVoidMethod("verifyMigrationUserAccount", account, password);
    }

    public override void requestMigration(MigrationVerifyResult result, Action onSuccess, Action<int, string> onFailure)
    {
      base.requestMigration(result, onSuccess, onFailure);
      // The verification result crosses to Java as a JSON string, as do the Product and Order
      // arguments further down.
      callInstanceVoidMethod("requestMigration", result.toJsonString());
    }

    public override bool isDeviceChanged()
    {
      return callInstanceMethod<bool>(false, "isDeviceChanged");
    }

    public override void updateUserToken(Action onSuccess, Action<int, string> onFailure)
    {
      // Callbacks are registered under the key "updateUserToken", which matches the Java method
      // name, instead of going through the base override.
      PaymentImpl.registerCallback("updateUserToken", onSuccess, onFailure);
      callInstanceVoidMethod("updateUserToken");
    }

    public override bool isDeviceCompromised()
    {
      return callInstanceMethod<bool>(false, "isDeviceCompromised");
    }

    public override void queryProductList(Action<ProductList> onSuccess, Action<int, string> onFailure)
    {
      base.queryProductList(onSuccess, onFailure);
      callInstanceVoidMethod("queryProductList");
    }

    public override void queryOrder(Product product, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
    {
      base.queryOrder(product, onSuccess, onFailure, onSuccessNeedCaution);
      callInstanceVoidMethod("queryOrder", product.toJsonString());
    }

    public override void queryUnfinishedOrder(Action<Order> onSuccess, Action<int, string> onFailure)
    {
      base.queryUnfinishedOrder(onSuccess, onFailure);
      callInstanceVoidMethod("queryUnfinishedOrder");
    }

    public override void submit(Order order, Action onSuccess, Action<int, string> onFailure)
    {
      base.submit(order, onSuccess, onFailure);
      callInstanceVoidMethod("submit", order.toJsonString());
    }

    public override void confirmPurchaseTransaction(Action<bool> onSuccess, Action<int, string> onFailure)
    {
      base.confirmPurchaseTransaction(onSuccess, onFailure);
      callInstanceVoidMethod("confirmPurchaseTransaction");
    }

    public override void restoreOrder(Action onSuccess, Action<int, string> onFailure)
    {
      base.restoreOrder(onSuccess, onFailure);
      // The Java method name differs from the C# one here: restoreOrder calls
      // restorePurchaseTransaction.
      callInstanceVoidMethod("restorePurchaseTransaction");
    }

    public override void queryBalance(Action<Balance> onSuccess, Action<int, string> onFailure, int days = -1)
    {
      base.queryBalance(onSuccess, onFailure, days);
      // days defaults to -1 and is forwarded unchanged; this layer attaches no meaning to -1.
      callInstanceVoidMethod("queryBalance", days);
    }

    public override void queryBalanceList(Action<BalanceList> onSuccess, Action<int, string> onFailure, int offset, int limit, int days = -1)
    {
      base.queryBalanceList(onSuccess, onFailure, offset, limit, days);
      // offset, limit and days are passed positionally in that order; queryBalanceList's C#
      // parameter order puts the callbacks first.
      callInstanceVoidMethod("queryBalanceList", offset, limit, days);
    }

    public override void queryTransactionHistory(Action<TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit)
    {
      base.queryTransactionHistory(onSuccess, onFailure, offset, limit);
      // The Java method name is queryHistory, not queryTransactionHistory.
      callInstanceVoidMethod("queryHistory", offset, limit);
    }

    public override void queryRefundBalance(Action<RefundBalance> onSuccess, Action<int, string> onFailure)
    {
      base.queryRefundBalance(onSuccess, onFailure);
      callInstanceVoidMethod("queryRefundBalance");
    }

    public override void queryCountry(Action<string> onSuccess, Action<int, string> onFailure)
    {
      base.queryCountry(onSuccess, onFailure);
      callInstanceVoidMethod("queryCountry");
    }

    public override void queryPurchaseAlert(Product product, Action<PurchaseAlert> onSuccess, Action<int, string> onFailure)
    {
      base.queryPurchaseAlert(product, onSuccess, onFailure);
      callInstanceVoidMethod("queryPurchaseAlert", product.toJsonString());
    }

    public override void queryPurchaseAlertSetting(Action<PurchaseAlertSetting> onSuccess, Action<int, string> onFailure)
    {
      base.queryPurchaseAlertSetting(onSuccess, onFailure);
      callInstanceVoidMethod("queryPurchaseAlertSetting");
    }

    public override void updatePurchaseAlertSetting(PurchaseAlertSetting setting, Action onSuccess, Action<int, string> onFailure)
    {
      base.updatePurchaseAlertSetting(setting, onSuccess, onFailure);
      // The setting object is not serialized; only AlertPurchase and ThresholdAmount are passed as
      // two separate arguments.
      callInstanceVoidMethod("updatePurchaseAlertSetting", setting.AlertPurchase, setting.ThresholdAmount);
    }

    public override void queryTicketStatus(Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
    {
      base.queryTicketStatus(onSuccess, onFailure);
      callInstanceVoidMethod("queryTicketStatus");
    }

    public override PaymentError getError(int errorCode)
    {
      // The Java side returns the error for this code as a JSON string, and PaymentError reads its
      // fields by key from that string.
      string json = callInstanceMethod<string>(string.Empty, "getError", errorCode);
      return new PaymentError(json);
    }

    // Private Methods
    private static void callInstanceVoidMethod(string method, params object[] args)
    {
      // Fetches the plugin singleton on every call and disposes both wrappers afterwards. The
      // params args are matched positionally to a Java method, so their types have to line up with
      // a Java overload, or the call fails at run time because no method is found.
      using (AndroidJavaClass payment_class = new AndroidJavaClass(GGL_PLUGIN_CLASS))
      using (AndroidJavaObject payment_obj = payment_class.CallStatic<AndroidJavaObject>("instance"))
      {
        // Logs the method name only when GGLLog.isDebugBuild() returns true.
        if (GGLLog.isDebugBuild()) Debug.Log(string.Format("-----[C# layer] {0} is going to be call-----", method));
        payment_obj.Call(method, args);
      }
    }

    private static T callInstanceMethod<T>(T defaultReturnValue, string method, params object[] args)
    {
      T retval = defaultReturnValue;
      using (AndroidJavaClass payment_class = new AndroidJavaClass(GGL_PLUGIN_CLASS))
      using (AndroidJavaObject payment_obj = payment_class.CallStatic<AndroidJavaObject>("instance"))
      {
        if (GGLLog.isDebugBuild()) Debug.Log(string.Format("-----[C# layer] {0} is going to be call-----", method));
        // Unity converts the Java return value to T, so T has to be a type the bridge supports,
        // such as the string, bool and string[] used above.
        retval = payment_obj.Call<T>(method, args);
      }
      return retval;
    }
  }
}
