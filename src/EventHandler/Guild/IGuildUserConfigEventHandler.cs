using Alice.View.Guild;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ユーザ変更ページのイベントハンドラ
    /// </summary>
    public interface IGuildUserConfigEventHandler :IEventSystemHandler
    {
        /// <summary>
        /// ギルドユーザー設定表示ボタン押下
        /// </summary>
        void OnClickShowGuildUserConfigPopup();
        
        /// <summary>
        /// ギルドユーザー設定保存ボタン押下
        /// </summary>
        void OnClickSetGuildUserConfigButton(
            bool isRearguardHope,
            bool isInvitationSearch,
            int invitationGvgJoinType,
            int invitationGuildRankType,
            int[] invitationActionTypeArray,
            bool isFrontRowChange,
            BaseGuildUserConfigurationPopupParts popupView);
    }
}
