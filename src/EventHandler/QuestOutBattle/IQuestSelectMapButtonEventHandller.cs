/*
 * Declares the map select click call, which identifies the chosen map by its master id.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestSelectMapButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// マップ選択ボタン押下時のイベント
        /// </summary>
        void OnClickSelectMapButton(int questMapMstId);
    }
}
