/*
 * Declares one parameterless call that starts the result screen tutorial on the receiving
 * component.
 */
using UnityEngine.EventSystems;


namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestResultTutorialEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// クエストリザルト画面　チュートリアルを実行する
        /// </summary>
        void ExcuteQuestResultTutorial();
    }
}
