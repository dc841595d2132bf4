/*
 * Each MoveNext polls once. While request is null it asks AssetBundleManager for the bundle, and
 * the first call that gets one starts the asset load, so that load starts only once. A bundle
 * error ends the operation with error set. A finished asset request ends it without error even
 * when no asset matched, and GetAsset then returns null. Reset does nothing, so an instance serves
 * one pass.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RenvaNix.AssetBundles
{
    /// <summary>
    /// Loading of one asset from a bundle: waits for the bundle (AssetBundleManager), then for the
    /// asset. As an IEnumerator it keeps a coroutine waiting until it is done.
    /// </summary>
    public class AssetBundleLoadAssetOperation : IEnumerator
    {
        private readonly string assetBundleName;
        private readonly string assetName;
        private readonly Type type;
        private readonly bool deletion;
        /// <summary>
        /// Null until the bundle is available, so it marks which of the two waits the operation is
        /// in.
        /// </summary>
        private AssetBundleRequest request;
        /// <summary>
        /// Set only from the bundle's load error; a missing asset leaves it null.
        /// </summary>
        private string error;
        private bool done;

        public AssetBundleLoadAssetOperation(string assetBundleName, string assetName, Type type, bool deletion)
        {
            this.assetBundleName = assetBundleName;
            this.assetName = assetName;
            this.type = type;
            this.deletion = deletion;
        }

        public string GetAssetBundleName()
        {
            return assetBundleName;
        }

        public bool IsError()
        {
            return error != null;
        }

        public bool IsDone()
        {
            return done;
        }

        /// <summary>
        /// The loaded asset, or null (not done, failed, or no asset of that name and type).
        /// </summary>
        public T GetAsset<T>() where T : UnityEngine.Object
        {
            if (request == null || !request.isDone)
            {
                return null;
            }
            return request.asset as T;
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            update();
            // True keeps the enclosing coroutine waiting; false once done lets it go on.
            return !done;
        }

        public void Reset()
        {
        }

        private void update()
        {
            if (done)
            {
                return;
            }
            if (request == null)
            {
                string bundleError;
                var bundle = AssetBundleManager.GetLoadedAssetBundle(assetBundleName, out bundleError);
                if (bundleError != null)
                {
                    error = bundleError;
                    done = true;
                    return;
                }
                if (bundle == null)
                {
                    // Bundle still loading: poll again on the next MoveNext.
                    return;
                }
                request = bundle.LoadAssetAsync(assetName, type);
            }
            if (request.isDone)
            {
                done = true;
                if (deletion)
                {
                    // The manager unloads with Unload(false), so the asset just loaded stays
                    // usable.
                    AssetBundleManager.UnloadAssetBundle(assetBundleName);
                }
            }
        }
    }
}
