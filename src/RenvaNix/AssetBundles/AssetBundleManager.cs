using System;
using System.Collections.Generic;
using AG;
using Aries.Common;
using RenvaNix.Config;
using UnityEngine;

namespace RenvaNix.AssetBundles
{
    /// <summary>
    /// Loads asset bundles by name: from the local copy when it matches the hash list, else from
    /// the resource server (BaseDownloadingURL, where "{0}" is the folder the hash list names for
    /// the bundle), and keeps them loaded until unloaded.
    /// </summary>
    public static class AssetBundleManager
    {
        private static readonly Dictionary<string, AssetBundle> loadedBundles = new Dictionary<string, AssetBundle>();
        private static readonly Dictionary<string, LoadABOperation> loadingBundles = new Dictionary<string, LoadABOperation>();
        private static readonly Dictionary<string, string> downloadErrors = new Dictionary<string, string>();

        /// <summary>
        /// The bundle folder on the resource server, relative to the server line.
        /// </summary>
        public static string BaseDownloadingURL { get; set; }

        public static void SetDevelopmentAssetBundleServer()
        {
            BaseDownloadingURL = DefaultContainer.Resolve<IAssetBundleConfig>().RemoteUrl;
        }

        public static AssetBundleLoadManifestOperation Initialize()
        {
            return new AssetBundleLoadManifestOperation();
        }

        /// <summary>
        /// Starts loading the bundle (unless loaded) and returns the operation that loads the
        /// asset from it. With deletion the bundle is unloaded once the asset is loaded; with
        /// isForceUpdate the local copy is not used.
        /// </summary>
        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type, bool deletion, bool isForceUpdate)
        {
            if (string.IsNullOrEmpty(assetBundleName))
            {
                return null;
            }
            startLoading(assetBundleName, isForceUpdate);
            return new AssetBundleLoadAssetOperation(assetBundleName, assetName, type, deletion);
        }

        /// <summary>
        /// The bundle once loaded (null while loading); error is set when loading failed.
        /// </summary>
        public static AssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
        {
            if (downloadErrors.TryGetValue(assetBundleName, out error))
            {
                return null;
            }
            AssetBundle bundle;
            if (loadedBundles.TryGetValue(assetBundleName, out bundle))
            {
                return bundle;
            }
            LoadABOperation operation;
            if (!loadingBundles.TryGetValue(assetBundleName, out operation))
            {
                // Unloaded (or its load dropped) by a scene change after it was asked for: load it anew.
                startLoading(assetBundleName, false);
                return null;
            }
            if (operation.error != null)
            {
                error = operation.error;
            }
            else if (operation.isDone)
            {
                bundle = operation.assetBundle;
                if (bundle == null)
                {
                    error = "Asset bundle " + assetBundleName + " could not be read";
                }
            }
            else
            {
                return null;
            }
            loadingBundles.Remove(assetBundleName);
            operation.Dispose();
            if (error != null)
            {
                downloadErrors[assetBundleName] = error;
                return null;
            }
            loadedBundles[assetBundleName] = bundle;
            return bundle;
        }

        public static void ResetDownloadError(string assetBundleName)
        {
            downloadErrors.Remove(assetBundleName);
        }

        public static void UnloadAssetBundle(string assetBundleName)
        {
            AssetBundle bundle;
            if (loadedBundles.TryGetValue(assetBundleName, out bundle))
            {
                loadedBundles.Remove(assetBundleName);
                if (bundle != null)
                {
                    bundle.Unload(false);
                }
            }
        }

        /// <summary>
        /// Unloads the loaded bundles, keeping the assets already taken from them; loads in
        /// progress go on.
        /// </summary>
        public static void UnloadAssetSelectableForce()
        {
            foreach (var name in new List<string>(loadedBundles.Keys))
            {
                UnloadAssetBundle(name);
            }
        }

        /// <summary>
        /// Unloads every bundle with its assets, drops the loads in progress and the errors.
        /// </summary>
        public static void UnloadAssetWholeForce()
        {
            foreach (var bundle in loadedBundles.Values)
            {
                if (bundle != null)
                {
                    bundle.Unload(true);
                }
            }
            loadedBundles.Clear();
            foreach (var operation in loadingBundles.Values)
            {
                operation.Dispose();
            }
            loadingBundles.Clear();
            downloadErrors.Clear();
        }

        private static void startLoading(string assetBundleName, bool isForceUpdate)
        {
            if (loadedBundles.ContainsKey(assetBundleName) || loadingBundles.ContainsKey(assetBundleName)
                || downloadErrors.ContainsKey(assetBundleName))
            {
                return;
            }
            string existIn = string.Empty;
            LoadABOperation operation = null;
            if (!isForceUpdate)
            {
                operation = LoadABOperationLocal.TryLoad(assetBundleName, ref existIn);
            }
            if (operation == null)
            {
                string url = string.Format(BaseDownloadingURL ?? string.Empty, existIn) + assetBundleName;
                operation = new LoadABOperationRemote(url);
            }
            operation.name = assetBundleName;
            loadingBundles[assetBundleName] = operation;
        }
    }
}
