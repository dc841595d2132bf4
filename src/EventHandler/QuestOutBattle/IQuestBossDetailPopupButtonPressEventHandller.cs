/*
 * Declares the call sent while a boss image is held down, passing both the enemy master model and
 * its config model.
 */
using Alice.Model.Config;
using Alice.Model.QuestBattle;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestBossDetailPopupButtonPressEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// ボス画像押下中のイベント
        /// </summary>
        void OnPressQuestBossDetailPopupButton(QuestEnemyMstModel questEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel);
    }
}
