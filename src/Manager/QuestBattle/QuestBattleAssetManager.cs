/*
 * Loads boss story thumbnail sprites through the boss story asset loader and caches them by
 * thumbnail resource name, so later requests for the same name call back at once without loading.
 * The id overload looks up the master model and runs the model overload as a nested coroutine on
 * this singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.AssetBundle.BossStory;
using Alice.Model.QuestBattle;
using Aries.Common;
using DG.Tweening;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Manager.QuestBattle
{
    public class QuestBattleAssetManager : SingletonMonoBehaviour<QuestBattleAssetManager>
    {
        /// <summary>
        /// No entry is removed while this object exists.
        /// </summary>
        private Dictionary<string, Sprite> bossStorySpriteCache = new Dictionary<string, Sprite>();

        public IEnumerator LoadBossStorySprite(int mstId, System.Action<Sprite> callback)
        {
            QuestBossStoryMstModel mstModel = AriesSingleton<QuestBossStoryMstModelRepository>.Instance.GetByQuestBossStoryMstId(mstId);
            yield return StartCoroutine(LoadBossStorySprite(mstModel, callback));
        }

        public IEnumerator LoadBossStorySprite(QuestBossStoryMstModel mstModel, System.Action<Sprite> callback)
        {
            Sprite sprite;
            if (bossStorySpriteCache.TryGetValue(mstModel.ThumbResourceName, out sprite))
            {
                callback(sprite);
                yield break;
            }
            
            // On a miss, the cache-storing delegate is combined ahead of callback, so the sprite
            // is cached before the caller receives it.
            System.Action<Sprite> preCallback = loadedSprite => bossStorySpriteCache[mstModel.ThumbResourceName] = loadedSprite;
            yield return AriesSingleton<BossStoryAssetLoader>.Instance.LoadBossStorySprite(mstModel, preCallback + callback);
        }
    }
}
