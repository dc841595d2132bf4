using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// ブロック確認ポップアップイベント
    /// </summary>
    public interface IProfileFriendBlockEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ブロックボタン押下
        /// </summary>
        /// <param name="popupView">ブロック確認ポップアップビュー</param>
        void OnFriendBlock(PopupView popupView);
    }
}
