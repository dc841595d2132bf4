/*
 * Loads the ultimate-art movie prefab, the movie texture and the attack-effect prefab for a god
 * type through AliceAssetLoader, and returns its IEnumerator for the caller to run. All three
 * loaders share one bundle per god type. The movie loaders take the resource name from the caller,
 * while the attack-effect loader derives it from the god type.
 */
using UnityEngine;
using System.Collections;
using System;
using Aries.Common;
using Alice.Manager.AssetBundle;

namespace Alice.AssetBundle.Art {
    public class UltimateArtAssetLoader : AriesSingleton<UltimateArtAssetLoader> {
        /// <summary>
        /// 必殺神器プレハブのアセットバンドル名 頭文字
        /// </summary>
        public const string ultimateArtPrefabPrefix = "ultimate_art_prefab";

        public IEnumerator LoadUltimateArtMovieParts(int godType, string resourceName, Action<GameObject> callback) {
            string assetBundleName = GetAssetBundleName(godType);
            return AliceAssetLoader.Instance.LoadPrefabFromAssetBundle(
                assetBundleName,
                resourceName,
                (res) => {
                    // A null callback is skipped, so callers may load without receiving the
                    // result.
                    if (callback != null) {
                        callback(res);
                    }
                },
                false
            );
        }

        public IEnumerator LoadUltimateArtMovieTexture(int godType, string resourceName, Action<Texture2D> callback) {
            string assetBundleName = GetAssetBundleName(godType);
            return AliceAssetLoader.Instance.LoadTexture2DFromAssetBundle(
                assetBundleName,
                resourceName,
                (res) => {
                    if (callback != null) {
                        callback(res);
                    }
                },
                false
            );
        }

        public IEnumerator LoadUltimateArtAttackEffectParts(int godType, Action<GameObject> callback) {
            string assetBundleName = GetAssetBundleName(godType);
            // The effect name comes from the same god type as the bundle name, so the two always
            // match.
            string resourceName = GetAttackEffectResourceName(godType);

            return AliceAssetLoader.Instance.LoadPrefabFromAssetBundle(
                assetBundleName,
                resourceName,
                (res) => {
                    if (callback != null) {
                        callback(res);
                    }
                },
                false
            );
        }

        private string GetAssetBundleName(int godType) {
            // The god type is not padded here, so god type 5 maps to bundle
            // "ultimate_art_prefab/5".
            return ultimateArtPrefabPrefix + "/" + godType;
        }

        /// <summary>
        /// エフェクト読み込みのため、godTypeから攻撃エフェクトのリソース名を取得する。
        /// </summary>
        private string GetAttackEffectResourceName(int godType) {
            // Unlike the bundle name, this pads to three digits, so god type 5 yields
            // "GDS005_Hit".
            return "GDS" + string.Format("{0:D3}", godType) + "_Hit";
        }
    }
}
