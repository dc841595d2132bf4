using System;
using System.Collections;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;
using Alice.Model.QuestBattle;

namespace Alice.AssetBundle.BossStory
{
    /// <summary>
    ///    ボスストーリーのアセットロードを行うクラス
    ///    The thumbnail is the story's thumbnail resource in the story's bundle.
    /// </summary>
    public class BossStoryAssetLoader : AriesSingleton<BossStoryAssetLoader>
    {
        public IEnumerator LoadBossStorySprite(QuestBossStoryMstModel mstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                mstModel.AssetBundleName, mstModel.ThumbResourceName, callback);
        }
    }
}
