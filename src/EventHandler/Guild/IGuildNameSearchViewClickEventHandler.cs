using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド名称での検索結果ページの遷移イベントハンドラ
    /// </summary>
    public interface IGuildNameSearchViewClickEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 検索ボタン押下
        /// </summary>
        /// <param name="guildName">ギルド名称</param>
        void OnClickGuildNameSearch(string guildName);
    }
}
