/*
 * Declares the call sent when a quest event select button is clicked, carrying that event area's
 * model.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestEventTopEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// クエストイベントボタン押下イベント
        /// </summary>
        void OnClickQuestEventSelectButton(QuestEventAreaModel questEventAreaModel);
    }
}
