/*
 * Declares the item purchase button click, passing the clicked GameObject as sender.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IItemShopItemButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// アイテム購入ボタンクリック
        /// </summary>
        void OnItemShopItemButton(GameObject sender);
    }
}
