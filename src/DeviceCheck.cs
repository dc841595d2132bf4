/*
 * Detects rooted, emulated or jailbroken devices and stops the game on them. CheckDeviceEnviroment
 * asks a native Android utility class to run its checks, and CannotRunOnThisDevice takes a reason
 * code, shows a popup and quits when OK is pressed. InWhiteList tests the device model against
 * encrypted model names.
 */
using UnityEngine;
using Alice.View.Common.Popup;
using System.Collections.Generic;
using AG;
using System;
using Alice.Controller.Common;
using AG.Controller;

public class DeviceCheck : MonoBehaviour
{
		public enum ErrorReason
		{
				None = 0,
				Emulator, //模拟器
				Root,
				PrisonBreak, //越狱
		}

		private static Action mIosPrisonBreakCallback;

		public static bool InWhiteList (List<string> whiteList)
		{
				string model = SystemInfo.deviceModel.ToLower (); //获取机型名小写
				for (int i = 0; i < whiteList.Count; i++) {
						bool isEncrypted;
						// Only entries whose out flag comes back set can match; the model is
						// lowercased but the decrypted text is not, so an entry must decrypt to
						// lowercase text. An empty list gives false.
						string deencryptedStr = AGUtil.Decrypt (whiteList [i], "01001101", out isEncrypted);
						if (isEncrypted && model.Contains (deencryptedStr)) {
								return true;
						}
				}
				return false;
		}

		public static void CheckDeviceEnviroment ()
		{
				CheckRoot ();
				CheckEmulator ();
		}

		public static void CheckRoot ()
		{
				CallAndroid ("IsRoot");
		}

		public static void CheckEmulator ()
		{
				CallAndroid ("IsEmulator");
		}
		
		public static void CallAndroid (string funcName, params object[] args)
		{
				Debug.Log ("CallAnd " + funcName);
				// A new Java class handle is made for each call and released by the using block.
				using (AndroidJavaClass jo = new AndroidJavaClass ("com.AG.alice.devicecheck.DeviceUtility")) {
						jo.CallStatic (funcName, args);
				}
		}

		public void CannotRunOnThisDevice (string reason)
		{
				int reasonCode = 0;
				try {
						// A non-numeric reason leaves the code at 0, so the finally block shows
						// nothing.
						reasonCode = int.Parse (reason);
				} catch (Exception e) {
						Debug.LogError (e.Message);
				} finally {
						if (reasonCode != (int)ErrorReason.None) {
								string message = null;
								switch ((ErrorReason)reasonCode) {
								case ErrorReason.Emulator:
										message = "無法在模擬器環境下運行";
										break;
								case ErrorReason.Root:
										message = "無法在Root環境下運行";
										break;
								case ErrorReason.PrisonBreak:
										message = "無法在越獄環境下運行";
										break;
								default:
										// Codes outside the enum print as their number, so "7"
										// gives "Error (7)".
										message = "Error (" + ((ErrorReason)reasonCode).ToString () + ")";
										break;
								}
								Alice.Controller.Common.BaseController.Instance.OnShowPopup<GeneralPopupView.InitData> ("CommonOKPopup", new GeneralPopupView.InitData (message, () => {
										Application.Quit ();
								}, null), null);

						}
				}
		}
}
