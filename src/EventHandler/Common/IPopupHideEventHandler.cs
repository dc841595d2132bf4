/*
 * Popup hide callbacks. The normal form takes an optional Action and an optional IEnumerator, both
 * null by default. The other hides the popup immediately.
 */
using Alice.View.Common;
using System;
using System.Collections;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IPopupHideEventHandler : IEventSystemHandler
    {
        void OnHidePopup(PopupView popupView, Action action = null, IEnumerator parallelAsync = null);
        void OnHidePopupImmediate(PopupView popupView);
    }
}
