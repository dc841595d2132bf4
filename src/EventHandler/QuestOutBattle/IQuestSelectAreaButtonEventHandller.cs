/*
 * Declares the area select click, carrying the area master id, a character order number and the
 * area's QuestAreaStatus.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestSelectAreaButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// クエストエリア選択ボタン押下時のイベント
        /// </summary>
        void OnClickSelectAreaButton(int questAreaMstId, int characterOrderNo, QuestAreaStatus areaStatus);
    }
}
