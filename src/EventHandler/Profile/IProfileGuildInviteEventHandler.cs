using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// ギルド招待確認ポップアップイベント
    /// </summary>
    public interface IProfileGuildInviteEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド招待ボタン
        /// </summary>
        /// <param name="popupView">ギルド招待確認ポップアップビュー</param>
        void OnGuildInvite(PopupView popupView);
    }
}
