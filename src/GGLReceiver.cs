/*
 * Routes asynchronous results from the native plugin back to C# callbacks. Callers register up to
 * three actions per operation key with InitPaymentCallback. The native side later calls one of the
 * public string-taking methods on the GGLReceiver object. Each of those methods passes its JSON
 * and its fixed key to doCallback. doCallback decodes the RESULT/DATA envelope in
 * GetResultAndMessage, then ExecCallback runs the success or failure action with the DATA object
 * re-encoded as a JSON string. The callback table is static, so a registration lasts across scenes
 * and stays in place after it fires until the same key is registered again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using MiniJSON = GGLVendor.MiniJSON;


public class GGLReceiver : MonoBehaviour
{
    /// <summary>
    /// Read once when the type is initialised, and every debug log in this class checks it.
    /// </summary>
    private static bool IS_DEBUG = GGLLog.isDebugBuild();

    /// <summary>
    /// Member order matters because the values 0, 1 and 2 index the callback array built in
    /// InitPaymentCallback, so reordering would change which action runs.
    /// </summary>
    private enum Result
    {
        Success,
        Failure,
        Cancel,
        /// <summary>
        /// Sentinel meaning no recognised RESULT; it is never used as an index because
        /// GetResultAndMessage returns false for it.
        /// </summary>
        Max
    };

    private const string keyPayment = "payment";

    /// <summary>
    /// Each key string must match the type passed to InitPaymentCallback for the same operation, or
    /// ExecCallback will not find the registration.
    /// </summary>
    private const string keyPaymentInitialized = "payment_initialized";	// GGLPayment.initialize
    private const string keyRegisterXUserID = "registerXUserID";			// GGLAccount.register
    private const string keyRegisterAge = "registerAge";					// GGLAccount.registerAge
    private const string keyVerifyAge = "verifyAge";						// GGLAccount.verifyAge
    private const string keyQueryForLiftLimit = "queryForLiftLimit";
    private const string keyQueryXUserId = "queryXUserId";					// GGLAccount.queryXUserId
    private const string keyRequestMigrationCode = "requestMigrationCode";	// GGLAccount.requestMigrationCode
    private const string keyRegisterMigrationPassword = "registerMigrationPassword";
    private const string keyVerifyMigrationCode = "verifyMigrationCode";
        
    private const string keyRegisterMigrationUserAccount = "registerMigrationUserAccount";
    private const string keyVerifyMigrationUserAccount = "verifyMigrationUserAccount";
        
    private const string keyRequestMigration = "requestMigration";
    private const string keyUpdateUserToken = "updateUserToken";
    private const string keyQueryForProductList = "queryForProductList";
    private const string keyQueryForOrder = "queryForOrder";
    private const string keyQueryForProduct = "queryForProduct";
    private const string keyPurchase = "purchase";
    private const string keyConfirmPurchaseTransaction = "confirmPurchaseTransaction";
    private const string keyRestoreOrder = "restoreOrder"; 						// GGLPayment.restoreOrder
    private const string keyForceCommit = "forceCommit";
    private const string keyQueryUnfinishedOrder = "queryUnfinishedOrder"; 		// GGLPayment.queryUnfinishedOrder
    private const string keyQueryCountry = "queryCountry";
    private const string keyQueryBalance = "queryBalance";
    private const string keyQueryBalanceUntilExpireDate = "queryBalanceUntilExpireDate";
    private const string keyQueryTransactionHistory = "queryTransactionHistory";
    private const string keyQueryRefundBalance = "queryRefundBalance";

    /// <summary>
    /// Expected envelope: an object whose RESULT is SUCCESS or FAILED, with an optional DATA member
    /// that is an object passed on to the callback.
    /// </summary>
    private const string keyResult = "RESULT";
    private const string resultSuccess = "SUCCESS";
    private const string resultFail = "FAILED";
    private const string keyMessage = "DATA";
    private const string keyDescription = "description";
    /// <summary>
    /// Holds a copy of the JSON only while doCallback runs and is reset to empty afterwards.
    /// </summary>
    private string response = string.Empty;

    /// <summary>
    /// The instance.
    /// </summary>
    static private GGLReceiver _instance = null;
    /// <summary>
    /// Maps an operation key to its actions in Result order: success, failure, cancel.
    /// </summary>
    static private Dictionary<string, Action<string>[]> _cbTable = new Dictionary<string, Action<string>[]>();

    #region Call from native Plugin

	/// <summary>
	/// Init call back actions.
	/// </summary>
    public void InitPaymentCallback(string type, Action<string> onSuccess, Action<string> onFailure = null, Action<string> onCancel = null)
	{
        if (IS_DEBUG)
        {
            Debug.Log(">>>> [C# layer] InitPaymentCallback type[" + type + "]");
        }
        // Any slot may be null; ExecCallback logs and returns false when the chosen slot is empty.
        Action<string>[] cbs = new Action<string>[]
		{
			onSuccess,
			onFailure,
			onCancel
		};

		// Registering a key again replaces the earlier actions, so only the latest registration
		// for a key is called.
		if (_cbTable.ContainsKey(type))
		{
			_cbTable.Remove(type);
		}

		_cbTable.Add (type, cbs);
    }

	/// <summary>
	/// Gets the result and message.
	/// </summary>
	/// <returns><c>true</c>, if result and message was gotten, <c>false</c> otherwise.</returns>
	/// <param name="json">Json.</param>
	/// <param name="result">Result.</param>
	/// <param name="message">Message.</param>
	bool GetResultAndMessage(string type, string json, out Result result, out string message)
	{
        if (IS_DEBUG)
        {
            Debug.Log(">>>> [C# layer] GetResultAndMessage json: " + json);
        }
        // Starts at Max and null, so a parse failure or an unknown RESULT makes the method return
        // false.
        result = Result.Max;
		message = null;

		// Input that is not a JSON object, such as an array or malformed text, leaves obj null and
		// is logged as a decode error.
		Hashtable obj = MiniJSON.JsonDecode (json) as Hashtable;
		if (obj != null)
		{
			if (obj.Contains (keyResult))
			{
				string res = obj[keyResult] as string;
                if (IS_DEBUG)
                {
                    Debug.Log(">>>> [C# layer] GetResultAndMessage res: " + res);
                }
                // The comparison is exact and case-sensitive, so a value such as success, or a
                // RESULT that is not a string, leaves result at Max.
                if (res == resultSuccess)
				{
					result = Result.Success;
				}
				else if (res == resultFail)
				{
					result = Result.Failure;
				}
				else
				{
					GGLLog.d (string.Format ("Unexpected result. {0}", res));
				}
			}
			else
			{
				GGLLog.e ("no result found.");
			}

			// DATA is read separately from RESULT, so a FAILED response still carries its details
			// to the failure callback; without DATA the callback receives null.
			if (obj.Contains (keyMessage))
			{
				// Callbacks take a string, so the nested object is re-encoded; e.g.
				// {"RESULT":"FAILED","DATA":{"code":5}} yields Failure and a message holding the
				// code object.
				Hashtable messageObj = obj[keyMessage] as Hashtable;
				message = MiniJSON.JsonEncode (messageObj);
                if (IS_DEBUG)
                {
                    Debug.Log(">>>> [C# layer] GetResultAndMessage message: " + message);
                }
                GGLLog.d (string.Format ("message={0}", message));
			}
			else
			{
				GGLLog.d ("message is none.");
			}
		}
		else
		{
			GGLLog.e ("JsonDecode error");
		}

		// The return value depends only on RESULT, so a missing or non-object DATA does not make
		// this return false.
		return result != Result.Max;
	}

	/// <summary>
	/// Execs the call back.
	/// </summary>
	/// <param name="message">Message.</param>
	/// <param name="result">Result.</param>
    private bool ExecCallback(string type, string message, Result result)
    {
        if (IS_DEBUG)
        {
            Debug.Log(">>>> [C# layer] ExecCallback type[" + type + "], message[" + message + "]");
        }
        Action<string>[] cbs = null;
		// The lookup uses the key supplied by the calling handler, not anything inside the JSON.
		if (_cbTable.TryGetValue (type, out cbs))
		{
			// result is Success or Failure here because doCallback calls this only after
			// GetResultAndMessage returned true, so the index is 0 or 1.
			if (cbs[(int)result] != null)
			{
				cbs[(int)result] (message);
				return true;
			}
			else
			{
				GGLLog.e ("Callback is not saved for event type: " + type.ToString ());
			}
		}
		else
		{
			GGLLog.e ("Callback Not Found: " + type);
		}

		return false;
	}

    /// <summary>
    /// Shared path for every native entry point: parse, dispatch, then clear the stored response;
    /// errors are logged rather than thrown.
    /// </summary>
    private void doCallback(string json, string type)
    {
        this.response = string.Copy(json);
        if (IS_DEBUG)
        {
            Debug.Log(">>[C# layer] GGLReceiver#" + type + " json : " + response);
        }
        Result result;
        string message;
        if (GetResultAndMessage(type, this.response, out result, out message))
        {
            bool exec = ExecCallback(type, message, result);
            if (exec == false)
            {
                GGLLog.e("failed to call callback.");
            }
        }
        else
        {
            GGLLog.e("failed to call callback due to no result. json[" + response + "]");
        }
        // Clearing here keeps response empty between callbacks.
        this.response = string.Empty;
    }

    // GGLPayment.initialize
    public void payment_initialized(string json)
    {
        // The handlers below differ only in the key they pass: the method name is the entry point
        // the native side calls, and the key selects the registered actions.
        doCallback(json, keyPaymentInitialized);
    }
    // GGLAccount.register
    public void registerXUserID(string json)
    {
        doCallback(json, keyRegisterXUserID);
    }
    // GGLAccount.registerAge
    public void registerAge(string json)
    {
        doCallback(json, keyRegisterAge);
    }
    // GGLAccount.verifyAge
    public void verifyAge(string json)
    {
        doCallback(json, keyVerifyAge);
    }
    // GGLAccount.queryXUserId
    public void queryXUserId(string json)
    {
        doCallback(json, keyQueryXUserId);
    }
    // GGLAccount.requestMigrationCode
    public void requestMigrationCode(string json)
    {
        doCallback(json, keyRequestMigrationCode);
    }
        
    public void registerMigrationPassword(string json)
    {
        doCallback(json, keyRegisterMigrationPassword);
    }
        
    public void verifyMigrationCode(string json)
    {
        doCallback(json, keyVerifyMigrationCode);
    }
        
    public void registerMigrationUserAccount(string json)
    {
        doCallback(json, keyRegisterMigrationUserAccount);
    }
        
    public void verifyMigrationUserAccount(string json)
    {
        doCallback(json, keyVerifyMigrationUserAccount);
    }
        
    public void requestMigration(string json)
    {
        doCallback(json, keyRequestMigration);
    }
        
    public void updateUserToken(string json)
    {
        doCallback(json, keyUpdateUserToken);
    }

    public void queryForProductList(string json)
    {
        doCallback(json, keyQueryForProductList);
    }

    public void queryForOrder(string json)
    {
        doCallback(json, keyQueryForOrder);
    }

    public void queryForProduct(string json)
    {
        doCallback(json, keyQueryForProduct);
    }

    public void purchase(string json)
    {
        doCallback(json, keyPurchase);
    }

    public void confirmPurchaseTransaction(string json)
    {
        doCallback(json, keyConfirmPurchaseTransaction);
    }

    // GGLPayment.restoreOrder
    public void restoreOrder(string json)
    {
        doCallback(json, keyRestoreOrder);
        
    }

    public void forceCommit(string json)
    {
        doCallback(json, keyForceCommit);
    }

    public void queryCountry(string json)
    {
        doCallback(json, keyQueryCountry);
    }
    
    public void queryPurchaseAlert(string json)
    {
        // These handlers pass literal keys instead of constants, so registrations for them must
        // use exactly the same text.
        doCallback (json, "queryPurchaseAlert");
    }

    public void queryPurchaseAlertSetting(string json)
    {
        doCallback (json, "queryPurchaseAlertSetting");
    }

    public void updatePurchaseAlertSetting(string json)
    {
        doCallback (json, "updatePurchaseAlertSetting");
    }


    public void queryTicketStatus(string json)
    {
        doCallback (json, "queryTicketStatus");
    }

    // GGLPayment.queryUnfinishedOrder
    public void queryUnfinishedOrder(string json)
    {
        doCallback(json, keyQueryUnfinishedOrder);
    }

    public void queryBalance(string json)
    {
        doCallback(json, keyQueryBalance);
    }

    public void queryBalanceUntilExpireDate(string json)
    {
	    doCallback(json, keyQueryBalanceUntilExpireDate);
    }

    public void queryTransactionHistory(string json)
    {
        doCallback(json, keyQueryTransactionHistory);
    }

    public void queryRefundBalance(string json)
    {
        doCallback(json, keyQueryRefundBalance);
    }
    #endregion

    #region Instance
    /// <summary>
    /// Gets the receiver.
    /// </summary>
    /// <value>The receiver.</value>
    public static GGLReceiver Receiver
    {
        get
        {
            // Creates the receiver on first access. _instance is assigned only here, so a
            // GGLReceiver added to a scene some other way is not returned, and a second object is
            // created.
            if (_instance == null)
            {
                GGLLog.d("Create GGLReceiver");
                var go = new GameObject("GGLReceiver");
                // Keeps the object, and with it the native entry points, alive across scene loads.
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<GGLReceiver>();
                return _instance;
            }

            return _instance;
        }
    }
    #endregion

    /// <summary>
    /// Also covers receivers created outside the Receiver property; for those made by the property
    /// it repeats the earlier DontDestroyOnLoad call.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad (gameObject);
    }
}
