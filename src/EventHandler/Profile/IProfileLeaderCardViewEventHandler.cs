/*
 * Declares one callback that receives the PopupView concerned, so the implementer can act on that
 * specific popup instance.
 */
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    public interface IProfileLeaderCardViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// プロフィール表示ポップアップ外した場合のハンドラー
        /// </summary>
        void OnLeaderCardView(PopupView popupView);
    }
}
