/*
 * Creates a QuestBattleModel only when both value objects are present; otherwise it logs a warning
 * and returns null, so callers must check the result.
 */
using UnityEngine;

using Alice.Data.QuestBattle;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestBattle
{
    public class QuestBattleModelFactory : Aries.Common.AriesSingleton<QuestBattleModelFactory>
    {
        public QuestBattleModel Create(QuestBattleValue quest, QuestBattleGeneralValue general)
        {
            if (quest == null || general == null)
            {
                Debug.LogWarning("QuestBattleValue or QuestBattleGeneralValue may be null");
                return null;
            }

            return new QuestBattleModel(quest, general);
        }
    }
}
