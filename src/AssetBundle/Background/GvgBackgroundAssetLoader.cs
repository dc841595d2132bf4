/*
 * Loads GVG background sprites and textures, plus revival and SpRecovery backgrounds, through
 * AliceAssetLoader. Names are built inline from integer keys zero-padded to three digits. The type
 * picks the bundle under one of two bundle prefixes, and the value picks the asset through a
 * resource prefix for each kind. Each loaded asset is logged and then passed to the callback if
 * one is given, and the caller must run the returned IEnumerator.
 */
using UnityEngine;
using System.Collections;
using System;
using Aries.Common;
using Alice.Manager.AssetBundle;
using System.Collections.Generic;
using RenvaNix.Core.Extension;

namespace Alice.AssetBundle.Background {
    /// <summary>
    /// GVG背景画像の読み込みを行うクラス
    /// </summary>
    public class GvgBackgroundAssetLoader : AriesSingleton<GvgBackgroundAssetLoader> {
        /// <summary>
        /// GVG背景画像のアセットバンドル名 頭文字
        /// </summary>
        public const string AssetBundleNamePrefix = "gvg_background/";

        /// <summary>
        /// These are the prefixes for sprite and texture names inside a "gvg_background/" bundle.
        /// </summary>
        public const string ResourceSpriteNamePrefix = "sprite";

        public const string ResourceTextureNamePrefix = "texture";

        /// <summary>
        /// This suffix is appended after the padded value for textures only, so value 15 gives
        /// "texture015Custom".
        /// </summary>
        public const string ResourceTextureNameSuffix = "Custom";

        /// <summary>
        /// This is the bundle prefix for the revival and SpRecovery backgrounds. It already ends in
        /// a slash, so the padded type follows it directly.
        /// </summary>
        public const string OtherAssetBundleNamePrefix = "gvg_other_background/";

        public const string RevivalResourceSpriteNamePrefix = "revival";

        public const string SpRecoveryResourceSpriteNamePrefix = "spRecovery";

        /// <summary>
        /// Gvg背景のテクスチャーを読み込む
        /// </summary>
        public IEnumerator LoadGvgBackgroundSprite(int backgroundType, int backgroundValue, Vector2 pivot, Action<Sprite> callback) {
            // Type 2 and value 15 load sprite "sprite015" from bundle "gvg_background/002". The
            // caller's pivot is used instead of the centered pivot the other sprite loaders pass.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                AssetBundleNamePrefix + backgroundType.ToString("D3"),
                ResourceSpriteNamePrefix + backgroundValue.ToString("D3"),
                (res) => {
                    Debug.Log("AssetBundleName".WithColor("lime") + AssetBundleNamePrefix + " " + ResourceSpriteNamePrefix + backgroundValue);
                    if (callback != null) {
                        callback(res);
                    }
                },
                pivot.x, pivot.y, SpriteMeshType.Tight, false
            );
        }

        public IEnumerator LoadGvgBackgroundTexture2D(int backgroundType, int backgroundValue, Action<Texture2D> callback) {
            return AliceAssetLoader.Instance.LoadTexture2DFromAssetBundle(
                AssetBundleNamePrefix + backgroundType.ToString("D3"),
                ResourceTextureNamePrefix + backgroundValue.ToString("D3") + ResourceTextureNameSuffix,
                (res) => {
                    Debug.Log("AssetBundleName".WithColor("lime") + AssetBundleNamePrefix + " " + ResourceTextureNamePrefix + backgroundValue);
                    if (callback != null) {
                        callback(res);
                    }
                },
                false
            );
        }

        /// <summary>
        /// Gvg復活背景のテクスチャーを読み込む
        /// </summary>
        public IEnumerator LoadGvgRevivalBackgroundSprite(int otherType, int backgroundValue, Action<Sprite> callback) {
            // Revival and SpRecovery share one bundle per other type and differ only by resource
            // prefix. Type 1 and value 3 give "revival003" or "spRecovery003" in
            // "gvg_other_background/001".
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                OtherAssetBundleNamePrefix + otherType.ToString("D3"),
                RevivalResourceSpriteNamePrefix + backgroundValue.ToString("D3"),
                (res) => {
                    Debug.Log("OtherAssetBundleNamePrefix".WithColor("lime") + OtherAssetBundleNamePrefix + " " + RevivalResourceSpriteNamePrefix + backgroundValue);
                    if (callback != null) {
                        callback(res);
                    }
                },
                0.5f, 0.5f, SpriteMeshType.Tight, false
            );
        }

        /// <summary>
        /// GvgSPリカバリー背景のテクスチャーを読み込む
        /// </summary>
        public IEnumerator LoadGvgSpRecoveryBackgroundSprite(int otherType, int backgroundValue, Action<Sprite> callback) {
            // Unlike the revival sprite, this sprite uses a full-rectangle mesh.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                OtherAssetBundleNamePrefix + otherType.ToString("D3"),
                SpRecoveryResourceSpriteNamePrefix + backgroundValue.ToString("D3"),
                (res) => {
                    Debug.Log("OtherAssetBundleNamePrefix".WithColor("lime") + OtherAssetBundleNamePrefix + " " + SpRecoveryResourceSpriteNamePrefix + backgroundValue);
                    if (callback != null) {
                        callback(res);
                    }
                },
                0.5f, 0.5f, SpriteMeshType.FullRect, false
            );
        }
    }
}
