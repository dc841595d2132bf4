using Alice.Model.Guild;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド招待されたページのイベントハンドラ
    /// </summary>
    public interface IGuildInvitedEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「承認」ボタン押下
        /// </summary>
        /// <param name="guildInvitedToGuildModel">ギルド入会申請モデル</param>
        void OnClickInvitationApprovalButton(GuildInvitedToGuildModel guildInvitedToGuildModel);
        
        /// <summary>
        /// 「拒否する」ボタン押下
        /// </summary>
        /// <param name="guildInvitedToGuildModel">ギルド入会申請モデル</param>
        void OnClickInvitationDenyButton(GuildInvitedToGuildModel guildInvitedToGuildModel);
    }
}
