/*
 * On start, sends a JSON command whose function field is cancel_notifications to the native side
 * through PlatformController, whose Instance must already be set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AG.Platform
{
		public class AGTest : MonoBehaviour
		{

				void Start ()
				{
						Dictionary<string,object> dict = new Dictionary<string,object> ();
						dict.Add ("function", "cancel_notifications");
						string json = AGMiniJSON.Json.Serialize (dict);
						PlatformController.Instance.UnityCallPlatform (json);
				}
		}
}
