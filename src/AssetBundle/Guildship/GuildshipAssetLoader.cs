/*
 * Builds the asset name for a guildship illustration and passes it, with a fixed bundle name, to
 * the shared asset loader, which returns the Texture2D through the caller's callback.
 */
using System;
using System.Collections;
using UnityEngine;
using Aries.Common;
using Alice.Manager.AssetBundle;

namespace Alice.AssetBundle.Guildship
{
    /// <summary>
    /// アセットバンドルから取得するリソースのローダークラス
    /// </summary>
    public class GuildshipAssetLoader : AriesSingleton<GuildshipAssetLoader>
    {
        private const string GuildshipPrefix = "Guildship";

        /// <summary>
        /// アセットバンドルのGuildshipイラストを取得する
        /// </summary>
        /// <returns>The guildship texture.</returns>
        /// <param name="guildshipNum">Guildship number.</param>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadGuildshipTexuture(int guildshipNum, Action<Texture2D> callback)
        {
            var assetBundleName = "guildship1";
            // D3 pads to three digits: guildshipNum 7 gives "Guildship007", 1234 gives
            // "Guildship1234" and -5 gives "Guildship-005".
            var resourceName = GuildshipPrefix + guildshipNum.ToString("D3");

            // This method is not an iterator, so the names are built as soon as it is called, not
            // when the returned enumerator is first advanced.
            return AliceAssetLoader.Instance.LoadTexture2DFromAssetBundle(assetBundleName, resourceName, (res) =>
            {
                // A null callback is allowed; the loaded texture is then ignored.
                if(callback != null) { callback(res); }
            });
        }
    }
}
