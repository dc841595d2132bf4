/*
 * A static entry point to the bound IEnvironmentDefine: Bind stores one instance and every getter
 * forwards to it, so the values come from whichever environment was bound last. A getter called
 * before Bind throws NullReferenceException, since Instance is still null.
 */
namespace Alice.Config
{
    /// <summary>
    /// Holds the bound environment (development, review) and reads its values statically.
    /// </summary>
    public static class EnvironmentDefine
    {
        /// <summary>
        /// Settable only through Bind; the getters below read it on every call, so rebinding
        /// changes later results.
        /// </summary>
        public static IEnvironmentDefine Instance { get; private set; }

        public static void Bind(IEnvironmentDefine environment)
        {
            Instance = environment;
        }

        public static string GetGameServerDomain() { return Instance.GetGameServerDomain(); }
        public static string GetGameServerDomainInternal() { return Instance.GetGameServerDomainInternal(); }
        public static string GetReflectorUrl1() { return Instance.GetReflectorUrl1(); }
        public static string GetReflectorUrl2() { return Instance.GetReflectorUrl2(); }
        public static string GetReflectorUrl3() { return Instance.GetReflectorUrl3(); }
        public static string GetAssetBundleServerUrl() { return Instance.GetAssetBundleServerUrl(); }
        public static string GetRemoteUrl() { return Instance.GetRemoteUrl(); }
        public static string GetVersionUrl() { return Instance.GetVersionUrl(); }
        public static string GetPaymentAppId() { return Instance.GetPaymentAppId(); }
        public static string GetPaymentAppSecret() { return Instance.GetPaymentAppSecret(); }
        public static string GetModerationAppId() { return Instance.GetModerationAppId(); }
        public static string GetModerationAppSecret() { return Instance.GetModerationAppSecret(); }
        public static string GetBaseAssetBundleServerUrl() { return Instance.GetBaseAssetBundleServerUrl(); }
        public static string GetBaseRemoteUrl() { return Instance.GetBaseRemoteUrl(); }
    }
}
