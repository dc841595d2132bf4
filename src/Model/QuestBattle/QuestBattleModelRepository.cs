/*
 * Builds the current battle model from the quest and general values QuestBattleDataManager now
 * holds. It returns null when either is missing, and each call wraps the same objects in a new
 * model.
 */
using Alice.Data;
using Alice.Data.Mst;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Aries.Chat;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestBattleModelRepository : AriesSingleton<QuestBattleModelRepository>
    {
        public QuestBattleModel FindCurrent()
        {
            var quest = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle;
            var general = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGeneral;

            return AriesSingleton<QuestBattleModelFactory>.Instance.Create(quest, general);
        }
    }
}
