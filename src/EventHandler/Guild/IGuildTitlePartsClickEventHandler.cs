using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド称号パーツのクリック用イベントハンドラ
    /// </summary>
    public interface IGuildTitlePartsClickEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド称号選択時のクリック用
        /// </summary>
        /// <param name="guildTitleMstId">ギルド称号ID</param>
        void OnClickGuildTitle(int guildTitleMstId);
    }
}
