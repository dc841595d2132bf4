using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドメンバー一覧取得プロミスイベントハンドラ
    /// </summary>
    public interface IGuildMemberListEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 更新
        /// </summary>
        void OnClickGetGuildMemberList();
    }
}
