// Stand-in for the Noah ads and promotion SDK (NoahUnity.Noah, NoahPlugin.NoahHandlerInterface, NoahPlugin.NewJSON): no ad network is reachable, so calls keep their callbacks and no event ever arrives.
using System;
using System.Collections;

namespace NoahUnity
{
    public class Noah
    {
        public enum ResultState
        {
            Failure = 0,
            Success = 1,
            Unconnected = 2,
            CommitOver = 3,
            Ok = 4,
            Close = 5,
            Change = 6,
        }

        public enum Orientation
        {
            Portrait = 0,
            Landscape = 1,
        }

        public enum BannerSize
        {
            SizeStandard = 0,
            SizeLarge = 1,
        }

        public enum BannerEffect
        {
            EffectUp = 0,
            EffectCenter = 1,
            EffectDown = 2,
        }

        private static Noah instance;

        public static Noah Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Noah();
                }
                return instance;
            }
        }

        /// <summary>A number the SDK sends as "result"; unknown numbers are Failure.</summary>
        public static ResultState ConvertResultState(int result)
        {
            return Enum.IsDefined(typeof(ResultState), result) ? (ResultState)result : ResultState.Failure;
        }

        public Action<Hashtable> commitCallback;
        public Action<Hashtable> connectCallback;
        public Action<Hashtable> deleteCallback;
        public Action<Hashtable> getPointCallback;
        public Action<Hashtable> GUIDCallback;
        public Action<Hashtable> purchasedCallback;
        public Action<Hashtable> usedPointCallback;
        public Action<Hashtable> widgetCallback;
        public Action<Hashtable> getBannerViewCallback;
        public Action<Hashtable> showBannerViewCallback;
        public Action<Hashtable> reviewCallback;
        public Action<Hashtable> getRewardViewCallback;
        public Action<Hashtable> showRewardViewCallback;
        public Action<Hashtable> offerCallback;
        public Action<Hashtable> shopCallback;
        public Action<string> noahBannerWallViewControllerDidFnishCallback;
        public Action<string> noahOfferViewControllerDidDisappearCallback;

        public bool IsDebugMode { get; private set; }

        public void SetDebugMode(bool debugMode)
        {
            IsDebugMode = debugMode;
        }

        public void Connect(string consumerKey, string secretKey, Action<Hashtable> callback)
        {
            connectCallback = callback;
        }

        public void Connect(string consumerKey, string secretKey, string actionId, Action<Hashtable> callback, string guid)
        {
            connectCallback = callback;
        }

        public void Commit(string actionId, Action<Hashtable> callback)
        {
            commitCallback = callback;
        }

        public void SetGUID(string guid, Action<Hashtable> callback)
        {
            GUIDCallback = callback;
        }

        public void ShowBannerView(BannerSize size, float x, float y, Action<Hashtable> callback)
        {
            showBannerViewCallback = callback;
        }

        public void SetOfferWebViewOrientation(Orientation orientation)
        {
        }

        public void SetBannerEffect(BannerEffect effect)
        {
        }

        public void CloseBanner()
        {
        }

        public void OfferFromBanner()
        {
        }

        public void WidgetView()
        {
        }

        public void Suspend()
        {
        }

        public void Resume()
        {
        }

        public void Close()
        {
        }
    }
}

namespace NoahPlugin
{
    /// <summary>The messages the native SDK sends to its handler object.</summary>
    public interface NoahHandlerInterface
    {
        void On15minutes();
        void OnCommit(string arg);
        void OnConnect(string arg);
        void OnDelete(string arg);
        void OnGetPoint(string arg);
        void OnGUID(string arg);
        void OnPurchased(string arg);
        void OnUsedPoint(string arg);
        void OnWidget(string arg);
        void OnBannerView(string arg);
        void OnReview(string arg);
        void OnRewardView(string arg);
        void OnOffer(string arg);
        void OnShop(string arg);
    }

    /// <summary>The SDK's JSON helper: JSON text to Hashtable, ArrayList, double, string, bool and null.</summary>
    public static class NewJSON
    {
        public static object JsonDecode(string json)
        {
            return GGLVendor.MiniJSON.JsonDecode(json);
        }

        public static string JsonEncode(object json)
        {
            return GGLVendor.MiniJSON.JsonEncode(json);
        }
    }
}
