using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィール表示変更確認ポップアップイベント
    /// </summary>
    public interface IProfileAppealCardConfirmEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 表示変更確認ポップアップ表示ボタン
        /// </summary>
        /// <param name="popupView">変更確認ポップアップビュー</param>
        void OnAppealCardConfirm(PopupView popupView);
    }
}
