/*
 * Declares the call that moves into the item shop, choosing the section by
 * ItemShopTopController.ItemShopTopButtonType.
 */
using Alice.Controller.Shop;
using UnityEngine;
using UnityEngine.EventSystems;


namespace Alice.EventHandler.Shop
{
    public interface IItemShopTopEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ショップ始動
        /// </summary>
        void OnTransitionItemShop(ItemShopTopController.ItemShopTopButtonType type);
    }
}
