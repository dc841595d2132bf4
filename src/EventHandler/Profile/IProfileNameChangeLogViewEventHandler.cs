/*
 * Declares the name change history callback, which is handed the PopupView it concerns.
 */
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    public interface IProfileNameChangeLogViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// プロフィール改名履歴ハンドラー
        /// </summary>
        void OnNameChangeLogView(PopupView popupView);
    }
}
