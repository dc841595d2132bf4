using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドメンバー除名
    /// </summary>
    public interface IGuildMemberRemoveEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 除名
        /// </summary>
        void OnClickRemove(int guildDataId, int removeUserId);
    }
}
