/*
 * Loads an enemy's small (S) and large (L) sprite through AliceAssetLoader, taking the bundle and
 * resource names from the quest enemy master model and returning the loader's enumerator for the
 * caller to run.
 */
using System;
using System.Collections;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;
using Alice.Model.QuestBattle;

namespace Alice.AssetBundle.Enemy
{
    /// <summary>
    ///    敵画像のアセットロードを行うクラス
    ///    The images are in the enemy's own bundle, named "EnemyS"/"EnemyL" + its resource name.
    /// </summary>
    public class EnemyAssetLoader : AriesSingleton<EnemyAssetLoader>
    {
        /// <summary>
        /// Part of the asset names in the bundle; changing either points loads at other assets.
        /// </summary>
        private const string EnemySImagePrefix = "EnemyS";
        private const string EnemyLImagePrefix = "EnemyL";

        public IEnumerator LoadEnemySSprite(QuestEnemyMstModel questEnemyMstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                questEnemyMstModel.AssetBundleName, EnemySImagePrefix + questEnemyMstModel.ResourceName, callback);
        }

        /// <summary>
        /// Reads the same bundle as LoadEnemySSprite; only the name prefix differs.
        /// </summary>
        public IEnumerator LoadEnemyLSprite(QuestEnemyMstModel questEnemyMstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                questEnemyMstModel.AssetBundleName, EnemyLImagePrefix + questEnemyMstModel.ResourceName, callback);
        }
    }
}
