/*
 * Loads item sprites from asset bundles by putting "Item" in front of the resource name and
 * handing the name to the shared asset loader. The bundle and resource names come either from an
 * item master model or from two strings passed directly.
 */
using System;
using System.Collections;
using UnityEngine;
using Aries.Common;
using Alice.Manager.AssetBundle;
using Alice.Model.Item;

namespace Alice.AssetBundle.Item
{
    /// <summary>
    /// アセットバンドルから取得するリソースのローダークラス
    /// </summary>
    public class ItemAssetLoader : AriesSingleton<ItemAssetLoader>
    {
        /// <summary>
        /// アイテムが格納されてるアセットバンドルにあるItemの画像に付けられた接頭辞である
        /// </summary>
        public const string ItemImagePrefix = "Item";

        /// <summary>
        /// アセットバンドルから、アイテム用のスプライトをロードする
        /// itemMstModel.ParseExtendedText()を呼び出すことで、
        /// itemMstModel.AssetBundleNameにassetBundleの名前が、
        /// itemMstModel.ResourceNameにresourceで指定する名前が格納されます。
        /// </summary>
        /// <returns>The item sprite.</returns>
        /// <param name="itemMstModel">Item mst model.</param>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadItemSprite(ItemMstModel itemMstModel, Action<Sprite> callback)
        {
            // Reads both names from the model, which the summary says ParseExtendedText fills, so
            // that call must come first. The callback must not be null, because it is invoked
            // without a check once the sprite arrives.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                itemMstModel.AssetBundleName,
                ItemImagePrefix + itemMstModel.ResourceName,
                (res) => { callback(res); });
        }

        /// <summary>
        /// アセットバンドルから、アイテム用のスプライトをロードする
        /// resourceNameにアイテムのリソース名(ItemMstModel.ResourceName)が、
        /// assetBundleNameにアイテムのリソースが入っているアセットバンドル名(ItemMstModel.AssetBundleName)が入ります。
        /// </summary>
        /// <returns>The item sprite.</returns>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadItemSprite(string resourceName, string assetBundleName, Action<Sprite> callback)
        {
            // The parameter order is resource name first and bundle name second, the reverse of
            // the order passed on. For example, resource "Sword" is looked up as "ItemSword".
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                assetBundleName,
                ItemImagePrefix + resourceName,
                (res) => { callback(res); });
        }
    }
}
