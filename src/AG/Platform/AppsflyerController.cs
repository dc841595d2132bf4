/*
 * Wraps the AppsFlyer plugin as a single scene instance: Start configures and starts tracking, and
 * callers then report purchases, custom events and the user id through it. A purchase report needs
 * its amount set first through AppsflyerPayMoney; sendPayInfoToAppsFlyer sends it once and clears
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AG.Platform
{
		public class AppsflyerController:MonoBehaviour
		{
				private const string DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

				static AppsflyerController _instance;

				/// <summary>
				/// Amount waiting to be reported; zero or less means no purchase is pending.
				/// </summary>
				private int appsflyerPayMoney = 0;

				public static AppsflyerController Instance {
						get { return _instance; }
				}

				void Awake ()
				{
						// A second instance throws here, leaving the first one as Instance.
						if (_instance != null) {
								throw new System.Exception ("AppsflyerController must be signleton");
						}
						_instance = this;
				}

				void Start ()
				{
						Init ();
				}
	
				void Init ()
				{
						AppsFlyer.setAppsFlyerKey (DEV_KEY);
						AppsFlyer.setAppID (Application.bundleIdentifier);
						AppsFlyer.init (DEV_KEY, "AppsFlyerTrackerCallbacks");
				}

				public void sendPayInfoToAppsFlyer (string content_id, string content_type, int moneyType)
				{
						// Skips the report unless a positive amount was set since the last call.
						if (appsflyerPayMoney <= 0)
								return;
	
						try {
								string af_revenue = "";
								// Revenue is the pending amount times 0.044, rounded down; 300
								// gives 13.2 and is sent as "13".
								double temp_af_revenue = System.Math.Floor (appsflyerPayMoney * 0.044f);
								af_revenue = temp_af_revenue.ToString ();
		
								string eventName = "af_purchase";
								Dictionary<string, string> eventValues = new Dictionary<string, string> ();
								eventValues.Add ("af_content_id", content_id);
								eventValues.Add ("af_content_type", content_type);
								eventValues.Add ("af_revenue", af_revenue);
								eventValues.Add ("af_currency", "NTD");
								AppsFlyer.trackRichEvent (eventName, eventValues);

						} catch (System.Exception ex) {
								Debug.LogError ("sendPayInfoToAppsFlyer error::" + ex.ToString ());
						}
						// Cleared even when the report threw, so an amount is never sent twice.
						appsflyerPayMoney = 0;
				}
		
				public void sendEventListen (string eventName, string eventValue)
				{
						AppsFlyer.trackEvent (eventName, eventValue);
				}

				public string getMontyType (int moneyTypeID)
				{
						// 1 maps to NTD, 2 to HKD, and every other id, including 0 and negatives,
						// to RMB.
						if (moneyTypeID == 1) {
								return "NTD";
						} else if (moneyTypeID == 2) {
								return "HKD";
						} else {
								return "RMB";
						}
				}
				public int AppsflyerPayMoney {
						set { appsflyerPayMoney = value; }
				}

				public void setUserId (string id)
				{
						AppsFlyer.setCustomerUserID (id);
				}
		}
}
