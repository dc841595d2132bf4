/*
 * Popup show overloads keyed by a page popup name. They can add a path, data of any type T, and an
 * Action callback that is optional in all but the last overload.
 */
using System;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IPopupShowEventHandler : IEventSystemHandler
    {
        void OnShowPopup(string pagePopupName, Action action = null);
        void OnShowPopup<T>(string pagePopupName, T data, Action action = null);
        void OnShowPopup<T>(string pagePopupName, string path, T data, Action action = null);
        void OnShowPopup(string pagePopupName, string path, Action action);
    }
}
