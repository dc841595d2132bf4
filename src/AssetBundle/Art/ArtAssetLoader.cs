/*
 * Loads art sprites from asset bundles through AliceAssetLoader in two ways: from a master record
 * whose ResourceName must parse as an integer, or from four numeric icon keys that the two private
 * builders turn into a bundle path and a resource name. Each public method returns the loader's
 * IEnumerator for the caller to run as a coroutine. The loaded sprite reaches the callback with a
 * centered pivot and a tight mesh.
 */
using UnityEngine;
using System.Collections;
using System;
using Aries.Common;
using RenvaNix.Core.Extension;
using Alice.Manager.AssetBundle;
using Alice.Model.Art;

namespace Alice.AssetBundle.Art {
    /// <summary>
    /// 神器アセットの読み込みを行うクラス
    /// </summary>
    public class ArtAssetLoader : AriesSingleton<ArtAssetLoader> {
        /// <summary>
        /// 神器画像のアセットバンドルに含まれる画像リソース名の頭文字
        /// </summary>
        public const string GvgResultUltimateArtImagePrefix = "GvgResultUltimateArt";

        /// <summary>
        /// 神器アイコンのアセットバンドル名 頭文字
        /// </summary>
        public const string artIconPrefix = "art_icon";

        /// <summary>
        /// マスターの神器リソース名から、神器の画像リソースを取得する
        /// </summary>
        public IEnumerator LoadArtSprite(ArtMstModel artMstModel, Action<Sprite> callback) {
            int resourceId;

            // ResourceName must be a whole number. Resource 7 becomes "GvgResultUltimateArt007"
            // because D3 pads to three digits, while the bundle name is taken as-is from
            // AssetbundleName.
            if (int.TryParse(artMstModel.ResourceName, out resourceId)) {
                return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                    artMstModel.AssetbundleName,
                    GvgResultUltimateArtImagePrefix + resourceId.ToString("D3"),
                    (res) => {
                        if (callback != null) {
                            callback(res);
                        }
                    },
                    0.5f, 0.5f, SpriteMeshType.Tight, false
                );
            } else {
                // On a parse failure the callback receives null at once and null is returned
                // instead of an enumerator, so nothing is loaded.
                Debug.LogWarning("<color=red>TryParseError ArtAssetLoader ResourceName : " + artMstModel.ResourceName + "</color>");
                callback(null);
                return null;
            }
        }

        public IEnumerator LoadArtIconSprite(int kind, int kindDetail, int attribute, int modeType, Action<Sprite> callback) {
            var assetBundleName = getArtIconAssetBundleName(kind, kindDetail, attribute, modeType);
            var resourceName = getArtIconResoureName(kind, kindDetail, attribute, modeType);

            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
            assetBundleName,
            resourceName,
            (res) => {
                if (callback != null) {
                    callback(res);
                }
            },
            0.5f, 0.5f, SpriteMeshType.Tight, false
            );
        }

        private string getArtIconAssetBundleName(int kind, int kindDetail, int attribute, int modeType) {
            // Each key is zero-padded to two digits and joined with slashes, so kind 1, detail 2,
            // attribute 3 and mode 4 give "art_icon/01/02/03/04".
            var assetBundleName = artIconPrefix + "/"
                + string.Format("{0:D2}", kind) + "/"
                + string.Format("{0:D2}", kindDetail) + "/"
                + string.Format("{0:D2}", attribute) + "/"
                + string.Format("{0:D2}", modeType);

            return assetBundleName;
        }

        private string getArtIconResoureName(int kind, int kindDetail, int attribute, int modeType) {
            // The same keys are joined with underscores, so the example above names the sprite
            // "art_icon_01_02_03_04" inside that bundle.
            var resourceName = artIconPrefix + "_"
                + string.Format("{0:D2}", kind) + "_"
                + string.Format("{0:D2}", kindDetail) + "_"
                + string.Format("{0:D2}", attribute) + "_"
                + string.Format("{0:D2}", modeType);

            return resourceName;
        }
    }
}
