/*
 * Builds and caches the User-Agent value that GET and POST connections send. The text is
 * "UnityRequest", then the product name and bundle version, then the device model and OS in
 * parentheses. Setting ProductName or BundleVersion clears the cache, so the next call rebuilds
 * the string.
 */
using UnityEngine;

namespace Aries.Http {
    public static class UserAgent {
        static string productName = string.Empty;
        static string bundleVersion = string.Empty;

        public static string GetUserAgent() {
            // A null userAgent means the cached value is missing or stale.
            if (userAgent != null) {
                return userAgent;
            }
            else {
                var applicationId = "UnityRequest";
                var os = SystemInfo.operatingSystem;
                var model = SystemInfo.deviceModel;
                userAgent = applicationId + " " + productName + " " + bundleVersion + " (" + model + " " + os + ")";
                return userAgent;
            }
        }

        public static string ProductName {
            get { return productName; }
            set { productName = value; userAgent = null; }
        }

        public static string BundleVersion {
            get { return bundleVersion; }
            set { bundleVersion = value; userAgent = null; }
        }

        static string userAgent;
    }
}
