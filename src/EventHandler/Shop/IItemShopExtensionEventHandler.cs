/*
 * Declares two calls keyed by ItemShopTopController.ItemShopTopButtonType: one shows the extension
 * popup, and one handles that popup's buy or exchange button and also passes an Action callback.
 */
using Alice.Controller.Shop;
using System;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IItemShopExtensionEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// アイテムショップ購入・交換ボタン押下時のイベント
        /// </summary>
        void OnShowItemShopTopExtentionPopup(ItemShopTopController.ItemShopTopButtonType type);

        /// <summary>
        /// アイテムショップ購入・交換ボタン押下時のイベント
        /// 拡張ポップアップで購入・交換ボタンタップした時のイベント
        /// </summary>
        void OnItemShopTopExtentionButtonClick(ItemShopTopController.ItemShopTopButtonType type, Action callback);
    }
}
