/*
 * Declares the room expansion purchase click, passing the clicked GameObject as sender.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IExpandRoomButtonEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 部屋拡張購入
        /// </summary>
        void OnExpandRoomButtonClick(GameObject sender);
    }
}
