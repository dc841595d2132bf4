using Alice.Model.Guild;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド入会申請受取ページのイベントハンドラ
    /// </summary>
    public interface IGuildReceiveJoinRequestEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「承認」ボタン押下
        /// </summary>
        /// <param name="guildJoinRequestModel">ギルド入会申請モデル</param>
        void OnClickGuildJoinRequestApprovalButton(GuildJoinRequestModel guildJoinRequestModel);

        /// <summary>
        /// 「拒否する」ボタン押下
        /// </summary>
        /// <param name="guildJoinRequestModel">ギルド入会申請モデル</param>
        void OnClickGuildJoinRequestDenyButton(GuildJoinRequestModel guildJoinRequestModel);
    }
}
