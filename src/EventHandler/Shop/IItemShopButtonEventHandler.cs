/*
 * Declares the shop button click call, passing the clicked GameObject as sender.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IItemShopButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ショップボタンクリック
        /// </summary>
        void OnItemShopButtonClick(GameObject sender);
    }
}
