/*
 * Declares two unit info screen calls: a toggle that names which QuestSetUnitInfoViewType to show,
 * and a parameterless friend select button.
 */
using Alice.View.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestSetUnitInfoEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// トグルボタン押下時のイベント
        /// </summary>
        void OnClickToggleButton(QuestSetUnitInfoViewType viewType);

        /// <summary>
        /// フレンド選択ボタン押下時のイベント
        /// </summary>
        void OnClickFriendSelectButton();
    }
}
