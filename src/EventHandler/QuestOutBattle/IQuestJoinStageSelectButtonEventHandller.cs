/*
 * Declares the click call for choosing a quest to join, identified by its quest data id.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestJoinStageSelectButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// 一緒に遊ぶクエスト選択ボタン押下時のイベント
        /// </summary>
        void OnClickJoinStageSelectButton(int questDataId);
    }
}
