/*
 * Receives iOS SDK callbacks for login, logout and payment as comma-separated strings, and exposes
 * static Game* methods that forward game requests to the private BLGame* and alertView methods. A
 * successful login stores the token and user id in shared static fields, and payment results go to
 * the shop controller.
 */
using UnityEngine;
using AG.Controller;
using SELVARIA.Controller;
using Aries.Http;

namespace AG.SDK
{
		class IOS_SDK:MonoBehaviour
		{
				static void BLGameLogin ()
				{
				}

				static void BLGameNotifyZone (string serverID, string serverName, string roleID, string roleName)
				{
				}

				static void BLGameLogout ()
				{
				}

				static void BLGameCreateRole (string role_, string role_id_)
				{
				}

				static void BLGamePay (string midentifier, string moutTradeNo, string mmoney, string mproductName, string mproductCount, string mproductDescription, string mextension, string maccessKey)
				{
				}

				static void alertView (string str)
				{
				}
				
				public void didLoginSuccessWithAccessKey (string obj_arr_)
				{
						// Expects at least two fields: index 0 is the access token and index 1 the
						// user id, so "tok,123" stores token "tok" and UUID "123"; fewer fields
						// throw IndexOutOfRangeException.
						string[] resultKeys = obj_arr_.Split (',');
						// The nickname is reset so that no name from an earlier login remains.
						TelvonexUserInfo.nickname = string.Empty;
						TelvonexUserInfo.UUID = resultKeys [1];
						SDKData.access_token = resultKeys [0];
				
						Debug.Log ("！！！！！！登陆成功：：：：：" + TelvonexUserInfo.UUID);
				}

				public void didLoginFailureWithError (string error_)
				{
						Debug.LogError ("didLoginFailureWithError : " + error_);
				}

				public void didPaySuccessWithPayment (string obj_arr_)
				{
						// The two fields are passed in reverse order, second then first;
						// BaseController.Instance must be an AGShop, or the cast gives null and
						// the call throws.
						string[] resultKeys = obj_arr_.Split (',');
						(Alice.Controller.Common.BaseController.Instance as AGShop).onSDKPaySuccess (resultKeys [1], resultKeys [0]);
				}

				public void didPayFailureWithPayment (string error_)
				{
						// Uses the same two-field layout and the same reversed order as the
						// success callback.
						string[] errorKeys = error_.Split (',');
						Debug.Log (error_);
						(Alice.Controller.Common.BaseController.Instance as AGShop).onSDKPayFail (errorKeys [1], errorKeys [0]);
				}

				public void didLogout ()
				{
						Debug.Log ("didLogout : ");
				}

				public static void logout ()
				{
						BLGameLogout ();
				}

				public static void GameNotifyZone (string serverID, string serverName, string roleID, string roleName)
				{
						BLGameNotifyZone (serverID, serverName, roleID, roleName);
				}

				public static void GamePay (string midentifier, string moutTradeNo, string mmoney, string mproductName, string mproductCount, string mproductDescription, string mextension, string maccessKey)
				{
						BLGamePay (midentifier, moutTradeNo, mmoney, mproductName, mproductCount, mproductDescription, mextension, maccessKey);
				
						// The access key is left out of this log line.
						Debug.Log ("UnityPay:" + midentifier + "-" + moutTradeNo + "-" + mmoney + "-" + mproductName + "-" + mproductCount + "-" + mproductDescription + "-" + mextension);
						
				}
				
				public static void GameLogin ()
				{
						BLGameLogin ();
				}

				public static void GameAlertView (string str)
				{
						alertView (str);
				}

				public static void GameCreateRole (string roleName, string roleId)
				{
						BLGameCreateRole (roleName, roleId);
				}
		}
}
