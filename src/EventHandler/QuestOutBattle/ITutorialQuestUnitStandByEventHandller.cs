/*
 * Declares the parameterless tutorial start button call, kept separate from the regular standby
 * screen's start call.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface ITutorialQuestUnitStandByEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// チュートリアルStartボタン押下時のイベント
        /// </summary>
        void OnClickTutorialStartButton();
    }
}
