/*
 * Declares the coin store click call, with the clicked GameObject passed to the receiver as
 * sender.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface ICoinShopButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// コインストアボタンクリック
        /// </summary>
        void OnCoinShopButtonClick(GameObject sender);
    }
}
