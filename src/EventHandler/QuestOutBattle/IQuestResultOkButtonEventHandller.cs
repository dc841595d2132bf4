/*
 * Declares the parameterless call that a result screen OK button sends to its receiver.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestResultOkButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// okボタン押下時のイベント
        /// </summary>
        void OnClickOkButton();
    }
}
