using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド称号称号設置ボタンのハンドラ
    /// </summary>
    public interface IGuildSetTitleEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド称号設置ボタン押下
        /// </summary>
        /// <param name="guildTitleMstId">ギルド称号ID</param>
        /// <param name="popupView">ポップアップ</param>
        void OnClickGuildSetTitleButton(int guildTitleMstId, PopupView popupView);
    }
}
