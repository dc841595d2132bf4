using System.Collections;
using UnityEngine;
using NoahPlugin;

namespace NoahUnity
{
	// Receive the event of native SDK and function call
	public class NoahHandler : MonoBehaviour , NoahHandlerInterface
	{
		/**************** APP Info ****************/
		public static string app_name 			= string.Empty; // Recommended app name

		/**************** YAHOO NOAH ****************/
		public static string consumer_key 		=  "YOUR_APP_ID";
		/// <summary>
		/// The three Noah credentials are read by Start and on every resume, so they must be set
		/// before this component's Start runs; changing them later only takes effect on the next
		/// resume.
		/// </summary>
		public static string secret_key 		=  "YOUR_SECRET_KEY";
		public static string action_id 			=  "YOUR_ACTION_ID";
		private static bool noahDebug			=  false; // [ Debug/Release ] Setting Flag

	    /// <summary>
	    /// Setting this forwards the flag to the SDK straight away; assigning the backing field
	    /// alone would only reach the SDK at the next Start.
	    /// </summary>
	    public static bool NoahDebug
	    {
	        get { return noahDebug; }
	        set
	        {
	            noahDebug     = value;
                Noah.Instance.SetDebugMode(noahDebug);
	        }
	    }
		
	    public NoahHandler()
		{
		}

	    public void Awake()
	    {
	        // Keeps this object across scene loads, since native SDK events are delivered to it
	        // and are lost if it is destroyed.
	        DontDestroyOnLoad(this.gameObject);
	    }

	    /// <summary>Actions at every App launch.</summary>
        public void Start()
        {
            Noah.Instance.SetDebugMode(noahDebug);
            // The two trailing null arguments are passed as null on every connect made here.
            Noah.Instance.Connect(consumer_key, secret_key, action_id, null, null);
        }

	    /// <summary>Actions every time the app is resumed</summary>
	    public void OnApplicationPause(bool paused)
	    {
	        // paused is true when the app goes to the background: the banner is closed before
	        // suspending, so it is not left on screen on return.
	        if (paused)
	        {
	            Noah.Instance.CloseBanner();
	            Noah.Instance.Suspend();
	        }
	        else
	        {
				Noah.Instance.Resume();
				// Connect runs again on every resume, after Resume, with the same credentials as
				// Start.
				Noah.Instance.Connect(consumer_key, secret_key, action_id, null, null);
	        }
	    }

	    public void OnDestroy() {
	        // Suspend is called before Close, in the same order as when pausing.
	        Noah.Instance.Suspend();
	        Noah.Instance.Close();
        }

		/// Received every 15 minutes
		public void On15minutes() {
		}

		/// <summary>Receives the GameAPI Commit callback event from NoahSDK for Generic and Event commiting</summary>
		public void OnCommit(string arg)
		{
			// JsonDecode output is cast with 'as', so a payload that is not a JSON object reaches
			// the callback as null instead of throwing.
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            // When no callback is registered the event is only logged and then dropped; it is not
            // queued for later.
            if (Noah.Instance.commitCallback != null) {
                Noah.Instance.commitCallback(hashData);
            } else {
                Debug.LogWarning("Undefined commitCallback");
            }
		}

		/// <summary>Receives the GameAPI Connect callback event from NoahSDK.</summary>
		public void OnConnect(string arg)
		{
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.connectCallback != null) {
                Noah.Instance.connectCallback(hashData);
            } else {
                Debug.LogWarning("Undefined connectCallback");
            }
		}

		/// <summary>Receives the GameAPI delete callback event from NoahSDK.</summary>
		public void OnDelete(string arg)
		{
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.deleteCallback != null) {
                Noah.Instance.deleteCallback(hashData);
            } else {
                Debug.LogWarning("Undefined deleteCallback");
            }
		}

		/// <summary>Receives the GameAPI getPoint callback event from NoahSDK.</summary>
		public void OnGetPoint(string arg)
		{
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.getPointCallback != null) {
                Noah.Instance.getPointCallback(hashData);
            } else {
                Debug.LogWarning("Undefined getPointCallback");
            }
        }

        /// <summary>GpTransferID の Callback </summary>
        public void OnGUID(string arg)
        {
            Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.GUIDCallback != null) {
                Noah.Instance.GUIDCallback(hashData);
            } else {
                Debug.LogWarning("Undefined GUIDCallback");
            }
        }

        /// <summary>GPからの購入コールバック </summary>
        public void OnPurchased(string arg)
        {
            Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.purchasedCallback != null) {
                Noah.Instance.purchasedCallback(hashData);
            } else {
                Debug.LogWarning("Undefined purchasedCallback");
            }
        }

        /// <summary>Receives the GameAPI usePoint callback event from NoahSDK.</summary>
		public void OnUsedPoint(string arg)
		{
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.usedPointCallback != null) {
                Noah.Instance.usedPointCallback(hashData);
            } else {
                Debug.LogWarning("Undefined usedPointCallback");
            }
        }

		/// <summary>Receives the GameAPI widget callback event from NoahSDK.</summary>
		public void OnWidget(string arg)
		{
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.widgetCallback != null) {
                Noah.Instance.widgetCallback(hashData);
            } else {
                Debug.LogWarning("Undefined widgetCallback");
            }
        }

		/// <summary>Receives the banner view callback event from NoahSDK.</summary>
        public void OnBannerView(string arg)
        {
            // One banner event feeds both the get and show callbacks, each checked on its own, so
            // either may be left unset.
            Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
			if (Noah.Instance.getBannerViewCallback != null) {
				Noah.Instance.getBannerViewCallback(hashData);
			} else {
				Debug.LogWarning("Undefined getBannerViewCallback");
			}
            if (Noah.Instance.showBannerViewCallback != null) {
                Noah.Instance.showBannerViewCallback(hashData);
            } else {
                Debug.LogWarning("Undefined showBannerViewCallback");
            }
        }

        public void OnReview(string arg)
        {
            Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.reviewCallback != null) {
                Noah.Instance.reviewCallback(hashData);
            } else {
                Debug.LogWarning("Undefined reviewCallback");
            }
        }

        public void OnRewardView(string arg)
        {
            Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
			// As with banners, one reward event is passed to both the get and show callbacks.
			if (Noah.Instance.getRewardViewCallback != null) {
				Noah.Instance.getRewardViewCallback(hashData);
			} else {
				Debug.LogWarning("Undefined getRewardViewCallback");
			}
            if (Noah.Instance.showRewardViewCallback != null) {
                Noah.Instance.showRewardViewCallback(hashData);
            } else {
                Debug.LogWarning("Undefined showRewardViewCallback");
            }
        }

        /// <summary>Receives event that offer callback from NoahSDK.</summary>
		public void OnOffer(string arg)
		{
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
            if (Noah.Instance.offerCallback != null) {
                Noah.Instance.offerCallback(hashData);
            } else {
                Debug.LogWarning("Undefined offerCallback");
            }
		}

		/// <summary>
		/// Unlike the other handlers, this one reads "result" directly: a missing key or a
		/// non-integer value throws instead of logging a warning.
		/// </summary>
		public void OnBannerClickOfferUnity(string arg){
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
			string resultData = hashData["result"].ToString();
			
			Noah.ResultState result_state = Noah.ConvertResultState(int.Parse (resultData));
			
			if (result_state == Noah.ResultState.Success) {
				// The offer is opened only when the result converts to Success; every other state
				// is ignored without a message.
				Noah.Instance.OfferFromBanner();
			}
		}
		
		public void OnWidgetOpenUnity(string arg){
			Hashtable hashData = NewJSON.JsonDecode(arg) as Hashtable;
			string resultData = hashData["result"].ToString();
			
			Noah.ResultState result_state = Noah.ConvertResultState(int.Parse (resultData));
			
			if (result_state == Noah.ResultState.Success) {
				// The widget is opened only on Success; every other state is ignored without a
				// message.
				Noah.Instance.WidgetView();
			}
		}

		/// <summary>
		/// Raises the shop event.
		/// </summary>
		/// <param name="arg">Argument.</param>
		public void OnShop(string arg) {
			Hashtable hashData;
			hashData = NewJSON.JsonDecode(arg) as Hashtable;
			if (Noah.Instance.shopCallback != null) {
				Noah.Instance.shopCallback(hashData);
			} else {
				Debug.LogWarning("Undefined shopCallback");
			}
		}

		/// <summary>Event because the banner wall of dismiss is notified.</summary>
		/// <param name="arg"> null. </param>
		public void NoahBannerWallViewControllerDidFnish(string arg){
			// arg is handed on as the raw string, without JSON decoding.
			if (Noah.Instance.noahBannerWallViewControllerDidFnishCallback != null) {
				Noah.Instance.noahBannerWallViewControllerDidFnishCallback(arg);
			} else {
				Debug.LogWarning("Undefined noahBannerWallViewControllerDidFnishCallback");
			}
		}

		/// <summary>Event triggered at the time of the display of offer has ended and Did Finish because the offer wall of dismiss is notified.</summary>
		/// <param name="arg"> null. </param>
		public void NoahOfferViewControllerDidDisappear(string arg){
			if (Noah.Instance.noahOfferViewControllerDidDisappearCallback != null) {
				Noah.Instance.noahOfferViewControllerDidDisappearCallback(arg);
			} else {
				Debug.LogWarning("Undefined noahOfferViewControllerDidDisappearCallback");
			}
		}
	}
}
