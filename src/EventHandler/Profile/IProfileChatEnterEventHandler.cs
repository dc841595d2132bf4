using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィールチャットルーム入室確認ポップアップハンドラ
    /// </summary>
    public interface IProfileChatEnterEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// チャットルーム入室確認ボタン押下
        /// </summary>
        /// <param name="popupView">チャットルーム入室確認ポップアップビュー</param>
        void OnChatEnterVisit(PopupView popupView);
    }
}
