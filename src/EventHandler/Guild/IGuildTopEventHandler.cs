using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドトップのイベントハンドラ
    /// </summary>
    public interface IGuildTopEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド編集
        /// </summary>
        void OnClickGuildConfigurationButton();

        /// <summary>
        /// 戦法編集
        /// </summary>
        void OnClickGuildTacticsDescriptionButton();
        
        /// <summary>
        /// 対戦参加状況
        /// </summary>
        void OnClickJoinInformationButton();

        /// <summary>
        /// ギルド称号履歴ボタンが押された
        /// </summary>
        void OnClickGuildTitleHistoryButton();
    }
}
