using System.Collections.Generic;
using UnityEngine;
using AG.Net;
using AG.SDK;
using AG.Platform;
using Aries.Http;
using Alice.Data.User;
using SELVARIA.Controller;

/// <summary>
/// The game's side of the publisher's platform SDK: login, logout, role and zone reports and
/// payment go to the native SDK as {"function": name, ...} messages (iOS through IOS_SDK), and the
/// SDK's answers come back through PlatformController. With no native platform object the editor
/// handler answers.
/// </summary>
public class SDKMgr
{
		private static SDKMgr _instance;

		public static SDKMgr Instance {
				get {
						if (_instance == null) {
								_instance = new SDKMgr ();
						}
						return _instance;
				}
		}

		/// <summary>
		/// Set by init; SDKLauncher logs out first when it is already set.
		/// </summary>
		public static bool sdkInited;

		/// <summary>
		/// 1 is New Taiwan dollars, 2 Hong Kong dollars (AGCurrencyCheck). Sent with every shop
		/// request.
		/// </summary>
		public static int currencyType = 1;

		/// <summary>
		/// Written after a shop price.
		/// </summary>
		public static string currencyIcon = "NTD";

		/// <summary>
		/// The one game server this client logs in to.
		/// </summary>
		private const int SERVER_ID = 1;
		private const string SERVER_NAME = "1";

		private GameObject sdkObject;

		/// <summary>
		/// The trade number of the payment in progress, for the SDK answers that do not carry one.
		/// </summary>
		private string payingTradeNo;

		private static bool IsIOS {
				get { return Application.platform == RuntimePlatform.IPhonePlayer; }
		}

		private static string CallPlatform (Dictionary<string, object> dict)
		{
				string json = AGMiniJSON.Json.Serialize (dict);
				if (Application.isEditor || PlatformController.Instance == null) {
						return PlatformEditorHandler.UnityCallEditor (json);
				}
				string res = PlatformController.Instance.UnityCallPlatform (json);
				return res ?? string.Empty;
		}

		private static string CallPlatform (string function)
		{
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				dict.Add ("function", function);
				return CallPlatform (dict);
		}

		public void init (GameObject gameObject)
		{
				sdkObject = gameObject;
				CallPlatform ("sdkInit");
				sdkInited = true;
		}

		/// <summary>
		/// Opens the SDK's login view; the answer arrives as login_succ or login_failure.
		/// </summary>
		public void login ()
		{
				if (IsIOS) {
						IOS_SDK.GameLogin ();
						return;
				}
				CallPlatform ("showLoginView");
		}

		public void Logout ()
		{
				if (IsIOS) {
						IOS_SDK.logout ();
						return;
				}
				CallPlatform ("logout");
		}

		/// <summary>
		/// "null" when the platform has none.
		/// </summary>
		public static string GetPlatformSign ()
		{
				return CallPlatform ("getPlatformSign");
		}

		/// <summary>
		/// -1 when the platform gives no number.
		/// </summary>
		public int GetChannelSign ()
		{
				int channel;
				return int.TryParse (CallPlatform ("getChannelSign"), out channel) ? channel : -1;
		}

		public int GetServerId ()
		{
				return SERVER_ID;
		}

		/// <summary>
		/// Tells the SDK which server and role the player entered, after the game login.
		/// </summary>
		public void notifyZone ()
		{
				string roleId = TelvonexUserInfo.UserId.ToString ();
				string roleName = TelvonexUserInfo.nickname ?? string.Empty;
				if (IsIOS) {
						IOS_SDK.GameNotifyZone (SERVER_ID.ToString (), SERVER_NAME, roleId, roleName);
						return;
				}
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				dict.Add ("function", "notifyZone");
				dict.Add ("serverID", SERVER_ID.ToString ());
				dict.Add ("serverName", SERVER_NAME);
				dict.Add ("roleID", roleId);
				dict.Add ("roleName", roleName);
				CallPlatform (dict);
		}

		public void onCreatRole (UserDataRecord userData)
		{
				if (IsIOS) {
						IOS_SDK.GameCreateRole (userData.name, userData.userId.ToString ());
						return;
				}
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				dict.Add ("function", "createRole");
				dict.Add ("roleName", userData.name);
				dict.Add ("roleID", userData.userId.ToString ());
				CallPlatform (dict);
		}

		/// <summary>
		/// 1 is New Taiwan dollars; any other type is Hong Kong dollars.
		/// </summary>
		public void setCurrencyType (int type)
		{
				currencyType = type;
				currencyIcon = type == 1 ? "NTD" : "HKD";
		}

		/// <summary>
		/// Hands the created order to the SDK's payment. Nothing is paid here: the answer comes
		/// back as recharge_succ, recharge_failure or recharge_cancel.
		/// </summary>
		public void pay (AGShopOrderRes res)
		{
				payingTradeNo = res.tradeNo;
				if (IsIOS) {
						IOS_SDK.GamePay (res.tradeNo, res.tradeNo, res.total_fee.ToString (), res.subject, res.game_money.ToString (), res.body, res.extension_info, SDKData.access_token);
						return;
				}
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				dict.Add ("function", "pay");
				dict.Add ("out_trade_no", res.out_trade_no);
				dict.Add ("total_fee", res.total_fee);
				dict.Add ("game_money", res.game_money);
				dict.Add ("subject", res.subject);
				dict.Add ("body", res.body);
				dict.Add ("extension_info", res.extension_info);
				dict.Add ("notify_url", res.notify_url);
				CallPlatform (dict);
		}

		#region SDK answers (PlatformController.PlatformCallUnity)

		private static string Read (Dictionary<string, object> json, string key)
		{
				object value;
				return json != null && json.TryGetValue (key, out value) && value != null ? value.ToString () : string.Empty;
		}

		/// <summary>
		/// Keeps the SDK's user id and token for the game login, then starts it on the login screen.
		/// </summary>
		public void OnLoginSuccess (Dictionary<string, object> json)
		{
				TelvonexUserInfo.nickname = string.Empty;
				TelvonexUserInfo.UUID = Read (json, "uid");
				SDKData.access_token = Read (json, "access_token");
				Debug.Log ("SDK login success: " + TelvonexUserInfo.UUID);

				Alice.Controller.Login.LoginMenuController login = Alice.Controller.Common.BaseController.Instance as Alice.Controller.Login.LoginMenuController;
				if (login != null) {
						login.AGLogin ();
				}
		}

		public void OnLoginFailure ()
		{
				Debug.LogError ("SDK login failure");
		}

		public void OnLogoutSuccess ()
		{
				TelvonexUserInfo.UUID = null;
				SDKData.access_token = null;
		}

		public void OnRechargeCancel ()
		{
				AGShop shop = Alice.Controller.Common.BaseController.Instance as AGShop;
				if (shop != null && payingTradeNo != null) {
						shop.onSDKPayFail (payingTradeNo, "cancel");
				}
		}

		public void OnRechargeFailure (Dictionary<string, object> json)
		{
				AGShop shop = Alice.Controller.Common.BaseController.Instance as AGShop;
				if (shop != null) {
						string tradeNo = Read (json, "out_trade_no");
						shop.onSDKPayFail (tradeNo == string.Empty ? payingTradeNo : tradeNo, Read (json, "err_msg"));
				}
		}

		/// <summary>
		/// The shop then asks the game server whether the order is paid; only its answer adds coins.
		/// </summary>
		public void OnRechargeSuccess (Dictionary<string, object> json)
		{
				AGShop shop = Alice.Controller.Common.BaseController.Instance as AGShop;
				if (shop != null) {
						string tradeNo = Read (json, "out_trade_no");
						shop.onSDKPaySuccess (tradeNo == string.Empty ? payingTradeNo : tradeNo, Read (json, "order_no"));
				}
		}

		public void OnUniqueMethod (Dictionary<string, object> json)
		{
				Debug.Log ("SDK unique method: " + Read (json, "method"));
		}

		#endregion
}
