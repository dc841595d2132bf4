/*
 * Loads tip images from asset bundles for a tips master record, in two variants that differ only
 * in the name prefix placed before the record's resource name. Both return AliceAssetLoader's
 * enumerator and report the sprite through an optional callback.
 */
using System;
using System.Collections;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;
using Alice.Model.Mst;

namespace Alice.AssetBundle.Tips
{
    /// <summary>
    /// TipsのAssetBundle読み込み
    /// </summary>
    public class TipsAssetLoader : AriesSingleton<TipsAssetLoader>
    {
        public const string imagePrefix = "Tips";

        /// <summary>
        /// Tips画像をロード
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadSprite(TipsMstModel tipsMstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(tipsMstModel.AssetBundleName,
                imagePrefix + tipsMstModel.ResourceName,
                    res => { if (callback != null) callback(res); }
            );
        }

        /// <summary>
        /// キャラクター説明のTips画像をロード
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadCharacterTipsSprite(TipsMstModel tipsMstModel, Action<Sprite> callback)
        {
            // Uses a literal prefix instead of imagePrefix, so a resource name of A loads
            // CharacterTipA here but TipsA in LoadSprite.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(tipsMstModel.AssetBundleName,
                "CharacterTip" + tipsMstModel.ResourceName,
                    res => { if (callback != null) callback(res); }
            );
        }
    }
}
