using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィールユーザー名編集内容更新ハンドラ
    /// </summary>
    public interface IProfileEditUserNameEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ユーザー名編集内容更新ボタン
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="popupView">ユーザー名編集内容更新ポップアップビュー</param>
        void OnEditUserName(string userName, PopupView popupView);
    }
}
