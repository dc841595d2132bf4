/*
 * Loads enemy Spine prefabs and textures through AliceAssetLoader, building the bundle path and
 * asset names from two-digit kind and kind detail values. The prefab and its textures share one
 * bundle path per kind and detail; the texture name adds attribute and mode. deletion is passed to
 * the loader unchanged.
 */
using System;
using System.Collections;
using Aries.Common;
using UnityEngine;
using Alice.Config.Battle;
using Alice.Manager.AssetBundle;

namespace Alice.AssetBundle.Enemy
{
    /// <summary>
    ///    敵Spineのアセットロードを行うクラス
    ///    kind 1, kind detail 2 is the bundle "enemyspine/01/02" with the prefab "EnemySpine0102";
    ///    its texture for attribute 3 and mode 4 is "EnemySpineTexture01020304".
    /// </summary>
    public class EnemySpineAssetLoader : AriesSingleton<EnemySpineAssetLoader>
    {
        private const string EnemySpineRoot = "enemyspine";
        private const string EnemySpinePrefabPrefix = "EnemySpine";
        private const string EnemySpineTexturePrefix = "EnemySpineTexture";

        public IEnumerator LoadEnemySpinePrefab(int enemyKind, int enemyKindDetail, Action<GameObject> callback, bool deletion = false)
        {
            return AliceAssetLoader.Instance.LoadPrefabFromAssetBundle(
                getAssetBundleName(enemyKind, enemyKindDetail),
                EnemySpinePrefabPrefix + enemyKind.ToString("D2") + enemyKindDetail.ToString("D2"),
                res =>
                {
                    // Checked here, so a null callback is never invoked.
                    if (callback != null)
                    {
                        callback(res);
                    }
                }, deletion);
        }

        public IEnumerator LoadEnemySpineTexture(int enemyKind, int enemyKindDetail, BattleConfig.AttributeType attributeType, int modeType, Action<Texture2D> callback, bool deletion = false)
        {
            // The attribute enum's int value is padded like the other parts: kind 12, detail 5,
            // attribute 0, mode 1 gives "EnemySpineTexture12050001". D2 never cuts, so a value of
            // 100 or more makes that part three digits long.
            return LoadEnemySpineTexture(
                getAssetBundleName(enemyKind, enemyKindDetail),
                EnemySpineTexturePrefix + enemyKind.ToString("D2") + enemyKindDetail.ToString("D2")
                    + ((int)attributeType).ToString("D2") + modeType.ToString("D2"),
                callback, deletion);
        }

        /// <summary>
        /// For callers that already have the full names; no padding is applied.
        /// </summary>
        public IEnumerator LoadEnemySpineTexture(string assetBundleName, string resourceName, Action<Texture2D> callback, bool deletion = false)
        {
            return AliceAssetLoader.Instance.LoadTexture2DFromAssetBundle(assetBundleName, resourceName, callback, deletion);
        }

        private static string getAssetBundleName(int enemyKind, int enemyKindDetail)
        {
            // Kind 3, detail 10 gives "enemyspine/03/10".
            return EnemySpineRoot + "/" + enemyKind.ToString("D2") + "/" + enemyKindDetail.ToString("D2");
        }
    }
}
