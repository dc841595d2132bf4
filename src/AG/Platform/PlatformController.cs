/*
 * Bridges Unity and the native Android layer with JSON messages that carry a "function" field.
 * UnityCallPlatform sends a message to a static Java method and returns its string reply, and
 * PlatformCallUnity receives messages from native code and routes each known function to SDKMgr.
 * Only one instance may exist, held in Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using AG.Platform;

namespace AG.Platform
{
		public class PlatformController:MonoBehaviour
		{
				private AndroidJavaClass _platformJavaClass;
				static PlatformController _instance;

				public static PlatformController Instance {
						get { return _instance; }
				}

				void Awake ()
				{
						// A second instance throws here, so the first one stays as Instance.
						if (_instance != null) {
								throw new System.Exception ("PlatformController must be signleton");
						}
						_instance = this;
						// A failure to load the Java class is only logged, leaving
						// _platformJavaClass null.
						try {
								_platformJavaClass = new AndroidJavaClass ("com.AG.alice.PlatformJava");
						} catch (System.Exception e) {
								Debug.LogError ("MErr:" + e);
						}
				}

				void Start ()
				{
		
				}

				/// <summary>
				/// UNITY调用JAVA原生
				/// </summary>
				/// <returns>The call platform.</returns>
				/// <param name="msg">Message.</param>
				public string UnityCallPlatform (string msg)
				{
						Debug.Log ("UnityCallPlatform:" + msg);
						string res = string.Empty;
						// The call waits for the Java method to return, and its string result is
						// passed back unchanged.
						res = _platformJavaClass.CallStatic<string> ("unityCallAndroid", msg);
						return res;
				}

				// Android / iOS 代码实现
				public void PlatformCallUnity (string msg)
				{
						Debug.Log ("PlatformCallUnity:" + msg);
			
			
						Dictionary<string,object> jsonMessages = AGMiniJSON.Json.Deserialize (msg) as Dictionary<string,object>;
						// Messages that are not a JSON object or lack "function" are dropped
						// silently, as are unknown function names.
						if (null == jsonMessages) {
								return;
						}
						if (!jsonMessages.ContainsKey ("function")) {
								return;
						}
			
						string function = jsonMessages ["function"].ToString ();
						switch (function) {
						case "login_succ":
								SDKMgr.Instance.OnLoginSuccess (jsonMessages);
								break;
					
						case "login_failure":
								SDKMgr.Instance.OnLoginFailure ();
								break;
					
						case "logout_succ":
								SDKMgr.Instance.OnLogoutSuccess ();
								break;
					
						case "recharge_cancel":
								SDKMgr.Instance.OnRechargeCancel ();
								break;
					
						case "recharge_failure":
								SDKMgr.Instance.OnRechargeFailure (jsonMessages);
								break;
					
						case "recharge_succ":
								SDKMgr.Instance.OnRechargeSuccess (jsonMessages);
								break;

						case "onUniqueMethod":
								SDKMgr.Instance.OnUniqueMethod (jsonMessages);
								break;

						case "share_result":
								{
										// Both keys must be present and err_code must be numeric,
										// or these lines throw.
										int err_code = int.Parse (jsonMessages ["err_code"].ToString ());
										string err_Msg = jsonMessages ["err_msg"].ToString ();
								}
								break;
						}
				}
		}
		
}
