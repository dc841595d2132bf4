/*
 * Declares a shop dialog Yes call that receives the clicked GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IShopDialogYesButtonEventHandler : IEventSystemHandler
    {
        void OnShopDialogYesButton(GameObject sender);
    }
}
