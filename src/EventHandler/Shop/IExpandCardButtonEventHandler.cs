/*
 * Declares the card expansion purchase click, with the clicked GameObject passed as sender.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IExpandCardButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// カード拡張購入ボタンクリック
        /// </summary>
        void OnExpandCardButtonClick(GameObject sender);
    }
}
