using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィールユーザー名編集確認イベント
    /// </summary>
    public interface IProfileEditUserNameViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ユーザー名編集ポップアップ表示ボタン
        /// </summary>
        /// <param name="popupView">ユーザー名編集ポップアップビュー</param>
        void OnEditUserNameView(PopupView popupView);
    }
}
