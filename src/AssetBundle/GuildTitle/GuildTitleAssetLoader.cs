/*
 * Loads a guild title's image through AliceAssetLoader using the master model's bundle and
 * resource names, and returns the loader's enumerator for the caller to run.
 */
using System;
using System.Collections;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;
using Alice.Model.Guild;

namespace Alice.AssetBundle.GuildTitle
{
    /// <summary>
    ///    ギルド称号のアセットロードを行うクラス
    ///    The image is "GuildTitle" + the title's resource name in its bundle.
    /// </summary>
    public class GuildTitleAssetLoader : AriesSingleton<GuildTitleAssetLoader>
    {
        /// <summary>
        /// Part of the asset name in the bundle; resource "05" asks for "GuildTitle05".
        /// </summary>
        private const string GuildTitleImagePrefix = "GuildTitle";

        public IEnumerator LoadGuildTitleSprite(GuildTitleMstModel guildTitleMstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                guildTitleMstModel.AssetBundleName, GuildTitleImagePrefix + guildTitleMstModel.ResourceName, callback);
        }
    }
}
