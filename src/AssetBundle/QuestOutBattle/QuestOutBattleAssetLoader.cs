/*
 * Loads a quest area's background sprite from its asset bundle, naming the asset as the
 * area-background prefix followed by the area's background resource name, and returns
 * AliceAssetLoader's enumerator for the caller to drive.
 */
using System;
using System.Collections;
using Aries.Common;
using Alice.Manager.AssetBundle;
using UnityEngine;
using Alice.Data;
using Alice.Model;
using Alice.Model.QuestOutBattle;

namespace Alice.AssetBundle.QuestOutBattle
{
    public class QuestOutBattleAssetLoader : AriesSingleton<QuestOutBattleAssetLoader>
    {
        public const string AreaBackgroundImagePrefix = "QuestAreaBackground";

        /// <summary>
        /// エリア背景を取得するコルーチン
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadAreaTitleSprite(AliceQuestAreaMstModel aliceQuestAreaMstModel, Action<Sprite> callback)
        {
            // A null callback is skipped, so callers may pass none.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(aliceQuestAreaMstModel.AssetBundleName,
                AreaBackgroundImagePrefix + aliceQuestAreaMstModel.BgResourceName,
                res => { if (callback != null) callback(res); });
        }
    }
}
