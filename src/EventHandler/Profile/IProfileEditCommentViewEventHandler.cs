using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィールコメント編集確認イベント
    /// </summary>
    public interface IProfileEditCommentViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// コメント編集ポップアップ表示ボタン
        /// </summary>
        /// <param name="popupView">コメント編集ポップアップビュー</param>
        void OnEditCommentView(PopupView popupView);
    }
}
