using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド入会申請ページのイベントハンドラ
    /// </summary>
    public interface IGuildJoinRequestEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「申請」ボタン押下
        /// </summary>
        /// <param name="guildDataId">ギルドデータID</param>
        /// <param name="guildName">ギルド名称</param>
        /// <param name="isAutoAccept">自動承認フラグ</param>
        void OnClickJoinRequestButton(int guildDataId, string guildName, bool isAutoAccept);

        /// <summary>
        /// 「申請取消」ボタン押下
        /// </summary>
        /// <param name="guildDataId">ギルドデータID</param>
        /// <param name="guildName">ギルド名称</param>
        void OnClickJoinRequestCancelButton(int guildDataId, string guildName);
    }
}
