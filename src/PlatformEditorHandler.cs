/*
 * Handles JSON commands keyed by their function field without any native call, answering three of
 * them with fixed strings and all others with an empty string.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

		public class PlatformEditorHandler
		{
		

				public static string UnityCallEditor (string json)
				{
						Dictionary<string,object> jsonMessages = AGMiniJSON.Json.Deserialize (json) as Dictionary<string,object>;
						// Null or non-object JSON, a missing "function", unknown names and cases
						// that return nothing all end with an empty string.
						if (null != jsonMessages && jsonMessages.ContainsKey ("function")) {
								string function = jsonMessages ["function"].ToString ();
								switch (function) {
								case "sdkInit":
										break;
														
								case "showLoginView":
										break;
										
								case "getChannelSign":
										return "-1";
										
								case "getProcessedBack":
										return "0";
										
								case "getPlatformSign":
										return "null";
										
								case "logout":
										Logout ();
										break;
								}
						}
		
		
						return string.Empty;
				}
		
		
				private static void Logout ()
				{
			

				}
		}
