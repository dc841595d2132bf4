/*
 * Loads card and character balloon-icon sprites through the asset loaders and caches each sprite
 * by its master id, so a later request for the same id is answered without loading. Each int
 * overload looks up the master model in its repository and runs the model overload as a nested
 * coroutine. The model overload either returns the cached sprite at once or puts a cache-writing
 * delegate ahead of the caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Character;
using Alice.Model.Card;
using Alice.Model.Character;
using Aries.Common;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Manager.BattleCommon
{
    public class BattleAssetManager : RenvaNix.Core.Common.SingletonMonoBehaviour<BattleAssetManager>
    {
        /// <summary>
        /// Keyed by CardMstId; entries are only added, never removed, for the lifetime of this
        /// singleton.
        /// </summary>
        private readonly Dictionary<int, Sprite> cardSSpriteCache = new Dictionary<int, Sprite>();
        private readonly Dictionary<int, Sprite> characterBalloonIconSpriteCache = new Dictionary<int, Sprite>();

        public IEnumerator LoadCardSSprite(int mstId, Action<Sprite> callback)
        {
            var mstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(mstId);
            yield return StartCoroutine(LoadCardSSprite(mstModel, callback));
        }

        public IEnumerator LoadCardSSprite(CardMstModel mstModel, Action<Sprite> callback)
        {
            Sprite sprite;
            if (cardSSpriteCache.TryGetValue(mstModel.CardMstId, out sprite))
            {
                callback(sprite);
                yield break;
            }

            // The combined delegate preCallback + callback calls preCallback first, so the sprite
            // is cached before the caller sees it. The indexer assignment means two overlapping
            // loads of one id overwrite each other rather than throw.
            Action<Sprite> preCallback = loadedSprite => { cardSSpriteCache[mstModel.CardMstId] = loadedSprite; };
            yield return AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(mstModel, preCallback + callback);
        }

        public IEnumerator LoadCharacterBalloonIconSprite(int mstId, Action<Sprite> callback)
        {
            var mstModel = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(mstId);
            yield return StartCoroutine(LoadCharacterBalloonIconSprite(mstModel, callback));
        }

        public IEnumerator LoadCharacterBalloonIconSprite(CharacterMstModel mstModel, Action<Sprite> callback)
        {
            Sprite sprite;
            if (characterBalloonIconSpriteCache.TryGetValue(mstModel.CharacterMstId, out sprite))
            {
                callback(sprite);
                yield break;
            }

            // Same caching chain as the card path, keyed by CharacterMstId.
            Action<Sprite> preCallback = loadedSprite => { characterBalloonIconSpriteCache[mstModel.CharacterMstId] = loadedSprite; };
            yield return AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterBalloonIconSprite(mstModel, preCallback + callback);
        }
    }
}
