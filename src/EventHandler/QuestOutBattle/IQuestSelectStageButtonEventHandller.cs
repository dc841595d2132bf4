/*
 * Declares the stage select click, carrying the stage master id together with that stage's status
 * value.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestSelectStageButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// ステージ選択ボタン押下時のイベント
        /// </summary>
        void OnClickSelectStageButton(int questStageMstId, QuestStageStatueType StageStatus);
    }
}
