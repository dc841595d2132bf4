/*
 * Wraps AssetBundleManager loads in coroutines that end with a callback. Each load method starts
 * an asynchronous operation, hands it to AriesCoroutine.Process with an action that sets a local
 * flag, waits with WaitUntil until the flag is set, then reads the asset and reports it. A missing
 * callback is replaced by an empty delegate, and a null operation is answered at once with null or
 * a bare completion call. Only the Texture2D loader checks the operation for an error.
 */
using System;
using System.Collections;
using RenvaNix.AssetBundles;
using Aries.Coroutines;
using Aries.Common;
using UnityEngine;

namespace RenvaNix.AssetBundles
{
    public class AssetLoader : AriesSingleton<AssetLoader>
    {
        /// <summary>
        /// Requests the asset as a Texture2D but never reads it, so the callback only marks the end
        /// of the attempt and is called the same way when no operation could be created.
        /// </summary>
        public IEnumerator LoadSpriteFromAssetBundle(string assetBundleName, string assetName, Action callback = null, bool deletion = false, bool isForceUpdate = false)
        {
            // Defaulting to an empty delegate lets every exit call callback without a null check.
            if (callback == null) callback = delegate { };
            AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(
                assetBundleName, 
                assetName, 
                typeof(Texture2D), 
                deletion,
                isForceUpdate); 
            if (request == null)
            {
                callback();
                yield break;
            }
            var isFinish = false;
            // isFinish is local to this run, so concurrent loads each wait on their own flag;
            // WaitUntil checks it once per frame.
            AriesCoroutine.Process(request, () =>
                                        {
                                            isFinish = true;
                                        });
            yield return new WaitUntil(() => isFinish);
            callback();
            yield break;
        }
        
        public IEnumerator InitializeAssetBundle(Action callback = null)
        {
            if (callback == null) callback = delegate { };
            AssetBundleManager.SetDevelopmentAssetBundleServer ();
            AssetBundleLoadManifestOperation request = AssetBundleManager.Initialize();
            // A null manifest operation skips the wait, yet callback still runs, so callers get
            // the same completion signal either way.
            if (null != request)
            {
                var isFinish = false;
                 AriesCoroutine.Process(request, () =>
                                         {
                                             isFinish = true;
                                         });
                yield return new WaitUntil(() => isFinish);
            }
            callback();
            yield break;
        }
        
        public IEnumerator LoadPrefabFromAssetBundle(string assetBundleName, string assetName, Action<GameObject> callback = null, bool deletion = false, bool isForceUpdate = false)
        {
            if (callback == null) callback = delegate { };
            // Same wait pattern as the sprite loader, but the asset is requested as a GameObject.
            AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(
                assetBundleName, 
                assetName, 
                typeof(GameObject), 
                deletion,
                isForceUpdate); 
            if (request == null)
            {
                callback(null);
                yield break;
            }
            var isFinish = false;
            AriesCoroutine.Process(request, () =>
                                        {
                                            isFinish = true;
                                        });
            yield return new WaitUntil(() => isFinish);
            // GetAsset's result is passed on without a null check, unlike the texture-based
            // loaders below.
            GameObject prefab = request.GetAsset<GameObject> ();
            callback(prefab);
            yield break;
        }
        
        /// <summary>
        /// Sprites are loaded from the bundle as Texture2D and wrapped here, so the pivot and mesh
        /// type are chosen per call.
        /// </summary>
        public IEnumerator LoadSpriteFromAssetBundle(string assetBundleName, string assetName, Action<Sprite> callback = null, float pivotX = 0.5f, float pivotY = 0.5f, SpriteMeshType spriteMeshType = SpriteMeshType.Tight, bool deletion = false, bool isForceUpdate = false)
        {
            if (callback == null) callback = delegate { };
            AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(
                assetBundleName, 
                assetName, 
                typeof(Texture2D), 
                deletion,
                isForceUpdate); 
            if (request == null)
            {
                callback(null);
                yield break;
            }
            var isFinish = false;
            AriesCoroutine.Process(request, () =>
                                        {
                                            isFinish = true;
                                        });
            yield return new WaitUntil(() => isFinish);
            Texture2D texture = request.GetAsset<Texture2D> ();
            // あれば スプライトを返す
            if (null == texture)
            {
                callback(null);
                yield break;
            }
            // The sprite covers the whole texture at 100 pixels per unit with extrude 1; a 256 by
            // 128 texture becomes 2.56 by 1.28 world units, with pivot 0.5, 0.5 at its centre.
            // Each call creates a new Sprite.
            var sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (pivotX, pivotY), 100, 1, spriteMeshType);
            callback(sprite);
            yield break;
        }
        
        public IEnumerator LoadTexture2DFromAssetBundle(string assetBundleName, string assetName, Action<Texture2D> callback = null, bool deletion = false, bool isForceUpdate = false)
        {
            if (callback == null) callback = delegate { };
            AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(
                assetBundleName, 
                assetName, 
                typeof(Texture2D), 
                deletion,
                isForceUpdate); 
            if (request == null)
            {
                callback(null);
                yield break;
            }
            var isFinish = false;
            AriesCoroutine.Process(request, () =>
                                        {
                                            isFinish = true;
                                        });
            yield return new WaitUntil(() => isFinish);
            // Only this loader checks IsError; it calls ResetDownloadError for the request's
            // bundle before answering null, clearing the error recorded for that bundle.
            if (request.IsError())
            {
                AssetBundleManager.ResetDownloadError(request.GetAssetBundleName());
                callback(null);
                yield break;
            }
            Texture2D texture = request.GetAsset<Texture2D> ();
            // あれば Texture2D を返す
            if (null == texture)
            {
                callback(null);
                yield break;
            }
            callback(texture);
            yield break;
        }
    }
}
