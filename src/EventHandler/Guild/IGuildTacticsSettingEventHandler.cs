using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド戦法投稿ページのイベントハンドラ
    /// </summary>
    public interface IGuildTacticsSettingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「投稿」ボタン押下
        /// </summary>
        /// <param name="tacticsDescription">戦法</param>
        void OnClickGuildTacticsSetting(string tacticsDescription);
    }
}
