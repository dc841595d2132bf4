using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// フォロー確認ポップアップイベント
    /// </summary>
    public interface IProfileFriendFollowEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// フォローボタン押下
        /// </summary>
        /// <param name="popupView">フォロー確認ポップアップビュー</param>
        void OnFriendFollow(PopupView popupView);
    }
}
