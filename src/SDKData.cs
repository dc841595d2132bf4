/*
 * Forwards app lifecycle and user events to a native data SDK. Each private static method builds a
 * JSON object with a "function" name, plus AG_uid for setCurrentUser, and sends it through
 * PlatformController.Instance, which must exist before Start runs. Unity lifecycle callbacks drive
 * the init, background, foreground and destroy messages.
 */
using UnityEngine;
using System.Collections.Generic;
using AG.Platform;

// 透传SDK，用于打点
public class SDKData : MonoBehaviour
{
		/// <summary>
		/// Static, so every instance and the iOS login callback share one value; it is null until
		/// assigned.
		/// </summary>
		public static string access_token;

		static void dataSdkInit ()
		{
				Dictionary<string, object> dict = new Dictionary<string, object> ();
		
				dict.Add ("function", "dataSdkInit");
		
				string json = AGMiniJSON.Json.Serialize (dict);
				AG.Platform.PlatformController.Instance.UnityCallPlatform (json);
		}

		static void setCurrentUser (string AG_uid)
		{
				Dictionary<string, object> dict = new Dictionary<string, object> ();
		
				dict.Add ("function", "setCurrentUser");
				dict.Add ("AG_uid", AG_uid);
		
				string json = AGMiniJSON.Json.Serialize (dict);
				AG.Platform.PlatformController.Instance.UnityCallPlatform (json);
		}

		static void applicationDidEnterBackground ()
		{
				Dictionary<string, object> dict = new Dictionary<string, object> ();
		
				dict.Add ("function", "applicationDidEnterBackground");
		
				string json = AGMiniJSON.Json.Serialize (dict);
				AG.Platform.PlatformController.Instance.UnityCallPlatform (json);
		}

		static void applicationDidBecomeActive ()
		{
				Dictionary<string, object> dict = new Dictionary<string, object> ();
		
				dict.Add ("function", "applicationDidBecomeActive");

				string json = AGMiniJSON.Json.Serialize (dict);
				AG.Platform.PlatformController.Instance.UnityCallPlatform (json);
		}

		static void applicationDidDestroy ()
		{
				Dictionary<string, object> dict = new Dictionary<string, object> ();
		
				dict.Add ("function", "applicationDidDestroy");
		
				string json = AGMiniJSON.Json.Serialize (dict);
				AG.Platform.PlatformController.Instance.UnityCallPlatform (json);
		}

		void Start ()
		{
				dataSdkInit ();
		}

		public void SetCurrentUser (string AG_uid)
		{
				setCurrentUser (AG_uid);
		}

		void OnApplicationPause (bool paused)
		{
				// Pausing sends the background message and resuming sends the active message.
				if (paused) {
						applicationDidEnterBackground ();
				} else {
						applicationDidBecomeActive ();
				}
		}

		void OnDestroy ()
		{
				applicationDidDestroy ();
		}
}
