/*
 * Resolves the bundle and asset names for sprite, prefab and texture loads through a replacement
 * table, then hands them to the shared asset loader. Each method builds an AssetBundleValue,
 * passes it through CheckReplace, and returns the AssetLoader coroutine for the resulting names,
 * with false as the final argument. The methods contain no yield, so the replacement lookup runs
 * when the method is called. Nothing loads until the caller runs the returned enumerator.
 */
using System;
using System.Collections;
using UnityEngine;
using RenvaNix.AssetBundles;
using Aries.Common;
using Alice.Model.Mst;

namespace Alice.Manager.AssetBundle
{
	/// <summary>
	/// アリスアセットローダー
	/// </summary>
	public class AliceAssetLoader : AriesSingleton<AliceAssetLoader>
	{
		/// <summary>
		/// スプライト取得コルーチン
		/// </summary>
		/// <returns>コルーチン</returns>
		/// <param name="assetBundleName">アセットバンドルネーム</param>
		/// <param name="assetName">アセット名</param>
		/// <param name="callback">コールバック</param>
        /// <param name="deletion">削除するか</param>
		public IEnumerator LoadSpriteFromAssetBundle(string assetBundleName, string assetName, Action callback = null, bool deletion = false)
		{
			var assetBundleValue = new AssetBundleValue(assetBundleName, assetName);

			// CheckReplace may swap the bundle name, resource name or both. The values it returns
			// are the ones loaded.
			assetBundleValue = AssetBundleReplaceMstModelRepository.Instance.CheckReplace(assetBundleValue);

			// This overload passes callback through unchanged, even when it is null.
			return AssetLoader.Instance.LoadSpriteFromAssetBundle(assetBundleValue.AssetBundleName, assetBundleValue.ResourceName, callback, deletion, false);
		}

		/// <summary>
		/// プレハブ取得コルーチン
		/// </summary>
		/// <returns>コルーチン</returns>
		/// <param name="assetBundleName">アセットバンドルネーム</param>
		/// <param name="assetName">アセット名</param>
		/// <param name="callback">コールバック</param>
        /// <param name="deletion">削除するか</param>
		public IEnumerator LoadPrefabFromAssetBundle(string assetBundleName, string assetName, Action<GameObject> callback = null, bool deletion = false)
		{
			var assetBundleValue = new AssetBundleValue(assetBundleName, assetName);

			assetBundleValue = AssetBundleReplaceMstModelRepository.Instance.CheckReplace(assetBundleValue);

			// The wrapper lambda means the loader always receives a delegate. A null callback is
			// simply never invoked.
			return AssetLoader.Instance.LoadPrefabFromAssetBundle(assetBundleValue.AssetBundleName, assetBundleValue.ResourceName, (GameObject obj) => { if (callback != null) callback(obj); }, deletion, false);
		}

		/// <summary>
		/// Sprite取得コルーチン
		/// </summary>
		/// <returns>コルーチン</returns>
		/// <param name="assetBundleName">アセットバンドルネーム</param>
		/// <param name="assetName">アセット名</param>
		/// <param name="callback">コールバック</param>
		/// <param name="pivotX">Pivot x座標</param>
		/// <param name="pivotY">Pivot y座標</param>
		/// <param name="spriteMeshType">Sprite mesh type</param>		
        /// <param name="deletion">削除するか</param>
		public IEnumerator LoadSpriteFromAssetBundle(string assetBundleName, string assetName, Action<Sprite> callback = null, float pivotX = 0.5f, float pivotY = 0.5f, SpriteMeshType spriteMeshType = SpriteMeshType.Tight, bool deletion = false)
		{
			var assetBundleValue = new AssetBundleValue(assetBundleName, assetName);

			assetBundleValue = AssetBundleReplaceMstModelRepository.Instance.CheckReplace(assetBundleValue);

			// The pivot defaults of 0.5 center the sprite, and the pivot and mesh type are
			// forwarded unchanged.
			return AssetLoader.Instance.LoadSpriteFromAssetBundle(assetBundleValue.AssetBundleName, assetBundleValue.ResourceName, (Sprite obj) => { if (callback != null) callback(obj); }, pivotX, pivotY, spriteMeshType, deletion, false);
		}

		/// <summary>
		/// Texture2D取得コルーチン
		/// </summary>
		/// <returns>コルーチン</returns>
		/// <param name="assetBundleName">アセットバンドルネーム</param>
		/// <param name="assetName">アセット名</param>
		/// <param name="callback">コールバック</param>
        /// <param name="deletion">削除するか</param>
		public IEnumerator LoadTexture2DFromAssetBundle(string assetBundleName, string assetName, Action<Texture2D> callback = null, bool deletion = false)
		{
			var assetBundleValue = new AssetBundleValue(assetBundleName, assetName);

			assetBundleValue = AssetBundleReplaceMstModelRepository.Instance.CheckReplace(assetBundleValue);

			// The same null-checking wrapper is used as in the prefab and typed sprite loads.
			return AssetLoader.Instance.LoadTexture2DFromAssetBundle(assetBundleValue.AssetBundleName, assetBundleValue.ResourceName, (Texture2D obj) => { if (callback != null) callback(obj); }, deletion, false);
		}
	}
}
