/*
 * Declares a shop dialog OK call that receives the clicked GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IShopDialogOkButtonEventHandler : IEventSystemHandler
    {
        void OnShopDialogOkButton(GameObject sender);
    }
}
