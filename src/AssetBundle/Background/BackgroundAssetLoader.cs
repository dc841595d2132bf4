/*
 * Loads quest-screen background images as sprites and background effects as prefabs through
 * AliceAssetLoader. Each public method takes one resource name and builds two names from it. The
 * bundle name is the bundle prefix, a slash and the resource name; the asset inside is the
 * resource prefix, an underscore and the resource name. The caller must run the returned
 * IEnumerator for loading to happen and for the callback to fire.
 */
using UnityEngine;
using System.Collections;
using System;
using Aries.Common;
using RenvaNix.Core.Extension;
using Alice.Manager.AssetBundle;

namespace Alice.AssetBundle.Background {
    /// <summary>
    /// クエスト画面背景画像の読み込みを行うクラス
    /// </summary>
    public class BackgroundAssetLoader : AriesSingleton<BackgroundAssetLoader> {
        /// <summary>
        /// クエスト画面背景画像のアセットバンドル名 頭文字
        /// </summary>
        public const string QuestBackgroundTextureAssetBundleNamePrefix = "quest_background_texture";

        /// <summary>
        /// クエスト画面背景画像に含まれる画像リソース名 頭文字
        /// </summary>
        public const string QuestBackgroundTextureResourceNamePrefix = "quest_background_texture";

        /// <summary>
        /// クエスト画面背景エフェクトのアセットバンドル名 頭文字
        /// </summary>
        public const string QuestBackgroundEffectAssetBundleNamePrefix = "quest_background_effect_prefab";

        /// <summary>
        /// クエスト画面背景エフェクトに含まれるリソース名 頭文字
        /// </summary>
        public const string QuestBackgroundEffectResourceNamePrefix = "quest_background_effect";

        /// <summary>
        /// クエストの背景テクスチャーを読み込む
        /// </summary>
        public IEnumerator LoadQuestBackgroundTexture(string backgroundImageResourceName, Action<Sprite> callback) {
            // For "01" the bundle is "quest_background_texture/01" and the sprite is
            // "quest_background_texture_01". Both prefixes are the same text; only the separator
            // differs.
            string assetBundleName = GetTextureAssetBundleName(backgroundImageResourceName);
            string resourceName = GetTextureResourceName(backgroundImageResourceName);

            // The sprite uses a centered pivot and a full-rectangle mesh, so the whole texture
            // rectangle is drawn instead of a shape trimmed to its opaque pixels.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                assetBundleName,
                resourceName,
                (res) => {
                    //ピクセル補完をなくして画質の低下を防ぐ
                    res.texture.filterMode = FilterMode.Point;
                    if (callback != null) {
                        callback(res);
                    }
                },
                0.5f, 0.5f, SpriteMeshType.FullRect, false
            );
        }

        /// <summary>
        /// クエストの背景エフェクトを読み込む
        /// </summary>
        public IEnumerator LoadQuestBackgroundEffect(string backgroundEffectResourceName, Action<GameObject> callback) {
            // The effect bundle prefix ends in "_prefab" but the resource prefix does not, so "01"
            // gives bundle "quest_background_effect_prefab/01" and prefab
            // "quest_background_effect_01".
            string assetBundleName = GetEffectAssetBundleName(backgroundEffectResourceName);
            string resourceName = GetEffectResourceName(backgroundEffectResourceName);

            return AliceAssetLoader.Instance.LoadPrefabFromAssetBundle(
                assetBundleName,
                resourceName,
                (res) => {
                    // The callback is optional; a null one is skipped.
                    if (callback != null) {
                        callback(res);
                    }
                },
                false
            );
        }

        private string GetTextureAssetBundleName(string backgroundImageResourceName) {
            return QuestBackgroundTextureAssetBundleNamePrefix + "/" + backgroundImageResourceName;
        }

        private string GetTextureResourceName(string backgroundImageResourceName) {
            return QuestBackgroundTextureResourceNamePrefix + "_" + backgroundImageResourceName;
        }

        private string GetEffectAssetBundleName(string backgroundEffectResourceName) {
            return QuestBackgroundEffectAssetBundleNamePrefix + "/" + backgroundEffectResourceName;
        }

        private string GetEffectResourceName(string backgroundEffectResourceName) {
            return QuestBackgroundEffectResourceNamePrefix + "_" + backgroundEffectResourceName;
        }
    }
}
