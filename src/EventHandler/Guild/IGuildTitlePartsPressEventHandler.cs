using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド称号パーツの長押し用イベントハンドラ
    /// </summary>
    public interface IGuildTitlePartsPressEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド称号選択時の長押し用
        /// </summary>
        /// <param name="guildTitleMstId">ギルド称号ID</param>
        void OnPressGuildTitle(int guildTitleMstId);
    }
}
