/*
 * Declares the call a map level switch button sends, carrying the chosen QuestLevelType: None,
 * Normal or Hard.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestChangeMapLevelButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// マップレベル切り替えボタン押下時のイベント
        /// </summary>
        void OnClickChangeMapLevelButton(QuestLevelType questLevelType);
    }
}
