using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// フォロー解除確認ポップアップイベント
    /// </summary>
    public interface IProfileFriendDeleteEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// フォロー解除ボタン押下
        /// </summary>
        /// <param name="popupView">フォロー解除確認ポップアップビュー</param>
        void OnFriendDelete(PopupView popupView);
    }
}
