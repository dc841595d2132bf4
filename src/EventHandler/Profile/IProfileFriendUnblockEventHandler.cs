using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// ブロック解除確認ポップアップイベント
    /// </summary>
    public interface IProfileFriendUnblockEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ブロック解除ボタン押下
        /// </summary>
        /// <param name="popupView">ブロック解除確認ポップアップビュー</param>
        void OnFriendUnblock(PopupView popupView);
    }
}
