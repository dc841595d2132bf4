// Stand-in for Unity's UnityEngine.Application (+ RuntimePlatform, NetworkReachability): an Android player whose folders live under a data root named by UNITY_DATA_ROOT; Quit sets a flag the stand-in player reads.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static volatile bool s_quitRequested;

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            try
            {
                logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
                logMessageReceived?.Invoke(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("[Exception] in log callback: " + e);
            }
        }

        internal static void ResetState()
        {
            s_quitRequested = false;
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
            targetFrameRate = -1;
        }

        internal static string DataRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
                return string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "alice-player") : root;
            }
        }

        static string Folder(string name)
        {
            string p = Path.Combine(DataRoot, name);
            Directory.CreateDirectory(p);
            return p;
        }

        public static string persistentDataPath { get { return Folder("persistent"); } }

        public static string temporaryCachePath { get { return Folder("cache"); } }

        public static string dataPath { get { return Folder("data"); } }

        public static string streamingAssetsPath { get { return Folder("StreamingAssets"); } }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static bool isEditor { get { return false; } }

        public static bool isPlaying { get { return true; } }

        public static bool isMobilePlatform { get { return true; } }

        public static string version { get { return "1.0.0"; } }

        public static string unityVersion { get { return "2017.4.0f1"; } }

        public static string identifier { get { return "com.standin.alice"; } }

        [Obsolete("bundleIdentifier is deprecated. Please use identifier instead.")]
        public static string bundleIdentifier { get { return identifier; } }

        public static string productName { get { return "Alice"; } }

        public static string companyName { get { return "StandIn"; } }

        /// <summary>
        /// Fixed in this stub; Unity reports the device's current connection, which can be
        /// NotReachable.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        /// <summary>
        /// Only logs the URL in this stub; Unity opens it with the device's handler, such as a
        /// browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); }

        public static void Quit() { Debug.Log("[Application] Quit"); s_quitRequested = true; }

        public static void Quit(int exitCode) { Quit(); }
    }
}
