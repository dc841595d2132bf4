using Alice.View.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// イベントエリア選択ボタン押下イベント
    /// </summary>
    public interface IQuestSelectMenuButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// メニュー押下時のイベント
        /// </summary>
        void OnSelectMenuButton(QuestSelectMenuButton.Type type);
    }
}
