/*
 * Declares the click call for a boss image, passing both the enemy master model and the enemy
 * config model to the receiver.
 */
using Alice.Model.Config;
using Alice.Model.QuestBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestBossDetailPopupButtonClickEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// ボス画像押下時のイベント
        /// </summary>
        void OnClickQuestBossDetailPopupButton(QuestEnemyMstModel questEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel);
    }
}
