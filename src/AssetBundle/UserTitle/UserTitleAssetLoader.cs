using System;
using System.Collections;
using UnityEngine;
using Aries.Common;
using Alice.Manager.AssetBundle;
using Alice.Model.User;

namespace Alice.AssetBundle.UserTitle
{
    /// <summary>
    /// アセットバンドルから取得するリソースのローダークラス
    /// </summary>
    public class UserTitleAssetLoader : AriesSingleton<UserTitleAssetLoader>
    {
        /// <summary>
        /// ユーザータイトルが格納されてるアセットバンドルにあるユーザータイトルの画像に付けられた接頭辞である
        /// </summary>
        public const string UserTitleImagePrefix = "UserTitle";

        /// <summary>
        /// アセットバンドルからユーザータイトル用のスプライトをロードする
        /// </summary>
        /// <returns>The user title sprite.</returns>
        /// <param name="userTitleMstModel">User title mst model.</param>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadUserTitleSprite(UserTitleMstModel userTitleMstModel, Action<Sprite> callback)
        {
            // The "UserTitle" prefix is prepended here, so ResourceName must be stored without it.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                userTitleMstModel.AssetBundleName,
                UserTitleImagePrefix + userTitleMstModel.ResourceName,
                (res) => { callback(res); });
        }

        /// <summary>
        /// アセットバンドルから、ユーザータイトル用のスプライトをロードする
        /// resourceNameにユーザータイトルのリソース名が、assetBundleNameにユーザータイトルのリソースが入っているアセットバンドル名が入ります。
        /// </summary>
        /// <returns>The user title sprite.</returns>
        /// <param name="resourceName">Resource name.</param>
        /// <param name="assetBundleName">Asset bundle name.</param>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadUserTitleSprite(string resourceName, string assetBundleName, Action<Sprite> callback)
        {
            // Resource name comes before bundle name in this overload, the reverse of the
            // underlying loader call.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                assetBundleName,
                UserTitleImagePrefix + resourceName,
                (res) => { callback(res); });
        }
    }
}
