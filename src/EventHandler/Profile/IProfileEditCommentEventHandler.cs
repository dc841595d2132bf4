using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィールコメント編集内容更新ハンドラ
    /// </summary>
    public interface IProfileEditCommentEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// コメント編集内容更新ボタン
        /// </summary>
        /// <param name="comment">ユーザーコメント</param>
        /// <param name="popupView">コメント編集内容更新ポップアップビュー</param>
        void OnEditComment(string comment, PopupView popupView);
    }
}
