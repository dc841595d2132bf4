/*
 * Loads banner sprites from asset bundles for three screens by building an asset name from a size
 * prefix plus each record's resource name and passing it, with the record's bundle name, to
 * AliceAssetLoader. Each method returns that loader's enumerator for the caller to drive, and the
 * sprite arrives through the callback.
 */
using System;
using System.Collections;
using Alice.Data.Mst;
using Alice.Manager.AssetBundle;
using Alice.Model;
using Alice.Model.Banner;
using Alice.Model.QuestOutBattle;
using Aries.Common;
using UnityEngine;

namespace Alice.AssetBundle.Banner
{
    /// <summary>
    /// バナー画像をロードします
    /// </summary>
    public class BannerAssetLoader : AriesSingleton<BannerAssetLoader>
    {
        /// <summary>
        /// Prefixes are joined to the resource name with no separator: a resource name of 001 gives
        /// BannerL001 or BannerS001.
        /// </summary>
        public const string BannerLImagePrefix = "BannerL";
        public const string BannerSImagePrefix = "BannerS";

        /// <summary>
        /// My Pageのバナー画像を取得するコルーチン
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadMyPageBannerSprite(BannerMstRecord bannerMstRecord, Action<Sprite> callback)
        {
            // The record is read when this method is called, so a null record throws here rather
            // than inside the coroutine. The lambda skips a null callback, so callers may pass
            // none.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(bannerMstRecord.assetBundleName,
                BannerSImagePrefix + bannerMstRecord.resourceName,
                res => { if (callback != null) callback(res); });
        }

        /// <summary>
        /// クエスト開催のバナー画像を取得するコルーチン
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadQuestEventBannerSprite(QuestScheduleMstModel questScheduleMstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(questScheduleMstModel.AssetBundleName,
                BannerLImagePrefix + questScheduleMstModel.ResourceName,
                res => { if (callback != null) callback(res); });
        }

        /// <summary>
        /// お知らせのバナー画像を取得するコルーチン
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadBannerSprite(BannerDataModel bannerMstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(bannerMstModel.AssetBundleName,
                BannerLImagePrefix + bannerMstModel.ResourceName,
                res => { if (callback != null) callback(res); });
        }
    }
}
