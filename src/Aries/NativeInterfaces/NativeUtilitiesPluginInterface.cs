/*
 * Wraps a set of device queries and actions for Unity code. Every public method forwards to a
 * private helper. Most helpers load the Java class named in androidPackageName and call a static
 * Java method of the same name. GetNetworkStatus and OpenReviewPage use Unity APIs instead.
 * IsRooted and ShowAlert return nothing and pass an object name and method name to the Java side,
 * so any answer can only come back through that pair. The class name constant is the only state
 * the methods share.
 */
using UnityEngine;

namespace Aries.NativeInterfaces
{
    public class NativeUtilitiesPluginInterface
    {
        /// <summary>
        /// Fully qualified Java class name that each Android-backed helper below loads with
        /// AndroidJavaClass; it is readonly, so every call targets the same class.
        /// </summary>
        private static readonly string androidPackageName = "jp.co.daldatra.android.aries.nativeutilities.NativeUtil";

        public static string GetVersionName()
        {
            return _getVersionName();
        }

        public static int GetVersionCode()
        {
            return _getVersionCode();
        }

        public static string GetApplicationPackageName()
        {
            return _getApplicationPackageName();
        }

        public static string GetBuildTime()
        {
            return _getBuildTime();
        }

        /// <summary>
        /// Unlike most getters, this is worked out in C# from Unity's reachability value rather
        /// than through the Java class.
        /// </summary>
        public static NetworkStatus GetNetworkStatus()
        {
            return _getNetworkStatus();
        }

        public static int GetUsedMemorySize()
        {
            return _getUsedMemorySize();
        }

        public static int GetSystemMemorySize()
        {
            return _getSystemMemorySize();
        }

        public static int GetFreeStorageSize()
        {
            return _getFreeStorageSize();
        }

        public static int GetBatteryPercentage()
        {
            return _getBatteryPercentage();
        }

        public static long GetElapsedRealTimeSeconds()
        {
            return _getElapsedRealTimeSeconds();
        }
        
        public static void SetClipBoard(string text)
        {
            _setClipBoard(text);
        }

        public static void SetSleepModeDisabled(bool disabled)
        {
            _setSleepModeDisabled(disabled);
        }

        public static bool IsNetworkConnected()
        {
            return _isNetworkConnected();
        }

        public static bool IsAppInstalled(string name)
        {
            return _isAppInstalled(name);
        }

        public static bool IsSubAccount()
        {
            return _isSubAccount();
        }

        /// <summary>
        /// Despite the name this returns nothing: the object and method names are handed to the
        /// Java isRooted call, so the caller can only get an answer through that named pair.
        /// </summary>
        public static void IsRooted(string objectName, string methodName)
        {
            _isRooted(objectName, methodName);
        }

        /// <summary>
        /// The three dialog texts are passed with an object and method name, as in IsRooted, so any
        /// response can only arrive through that pair rather than as a return value.
        /// </summary>
        public static void ShowAlert(string title, string message, string button, string objectName, string methodName)
        {
            _showAlert(title, message, button, objectName, methodName);
        }

		/// <summary>
		/// Does not touch the Java class; Unity's Application.OpenURL opens the given address
		/// directly.
		/// </summary>
		public static void OpenReviewPage(string reviewUrl)
		{
			Application.OpenURL(reviewUrl);
		}

        private static NetworkStatus _getNetworkStatus()
        {
            // Starts as NotConnected, so any reachability value not matched below also reports
            // NotConnected.
            NetworkStatus ret = NetworkStatus.NotConnected;

            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                {
                    ret = NetworkStatus.NotConnected;
                    break;
                }
                // Mobile data maps to Carrier, and Unity's local-area reachability maps to Wifi.
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                {
                    ret = NetworkStatus.Carrier;
                    break;
                }
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                {
                    ret = NetworkStatus.Wifi;
                    break;
                }
            }

            return ret;
        }

        private static string _getVersionName()
        {
            // A new AndroidJavaClass is built on every call; none is cached between calls.
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return jc.CallStatic<string>("getVersionName");
        }

        private static int _getVersionCode()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return jc.CallStatic<int>("getVersionCode");
        }

        private static string _getApplicationPackageName()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return jc.CallStatic<string>("getApplicationPackageName");
        }

        private static string _getBuildTime()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return jc.CallStatic<string>("getBuildTime");
        }

        private static int _getUsedMemorySize()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            // The Java method returns a long, and the explicit cast narrows it to the int this
            // wrapper exposes; system memory, free storage and battery percentage follow the same
            // pattern.
            return (int)jc.CallStatic<long>("getUsedMemorySize");
        }

        private static int _getSystemMemorySize()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return (int)jc.CallStatic<long>("getSystemMemorySize");
        }

        private static int _getFreeStorageSize()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return (int)jc.CallStatic<long>("getFreeStorageSize");
        }

        private static int _getBatteryPercentage()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return (int)jc.CallStatic<long>("getBatteryPercentage");
        }

        private static long _getElapsedRealTimeSeconds()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            // Kept as long from the Java call to the caller, with no narrowing.
            return jc.CallStatic<long>("getElapsedRealTimeSeconds");
        }

        private static void _setClipBoard(string text)
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            // The non-generic CallStatic is used, so this call returns no value to the C# side.
            jc.CallStatic("setClipBoard", text);
        }

        private static void _setSleepModeDisabled(bool disabled)
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            jc.CallStatic("setSleepModeDisabled", disabled);
        }

        private static bool _isNetworkConnected()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return jc.CallStatic<bool>("isNetworkConnected");
        }

        private static bool _isAppInstalled(string packageName)
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            // The caller's name argument is passed on as the package name to look up.
            return jc.CallStatic<bool>("isAppInstalled", packageName);
        }

        private static bool _isMannerMode()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return jc.CallStatic<bool>("isMannerMode");
        }

        private static bool _isSubAccount()
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            return jc.CallStatic<bool>("isSubAccount");
        }

        private static void _isRooted(string objectName, string methodName)
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            jc.CallStatic("isRooted", objectName, methodName);
        }

        private static void _showAlert(string title, string message, string button, string objectName, string methodName)
        {
            AndroidJavaClass jc = new AndroidJavaClass(androidPackageName);
            jc.CallStatic("showAlert", title, message, button, objectName, methodName);
        }
    }
}
