/*
 * Declares one callback that takes a popup name plus a PopupView, so a single method is told by
 * name which popup to show.
 */
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    public interface IProfilePopupViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// プロフィールのポップアップ表示ハンドラー
        /// </summary>
        void OnProfileShowPopup(string popupName, PopupView popupView);
    }
}
