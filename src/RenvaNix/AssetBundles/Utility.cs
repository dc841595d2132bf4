using UnityEngine;

namespace RenvaNix.AssetBundles
{
    /// <summary>
    /// Asset bundle helpers.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The folder of the running platform's bundles: "iOS" on iPhone, "Android" otherwise (the
        /// editor and other players use the Android bundles).
        /// </summary>
        public static string GetPlatformName()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android";
        }
    }
}
