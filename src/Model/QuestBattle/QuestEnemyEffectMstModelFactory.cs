/*
 * Wraps an enemy effect master record in a model that exposes it only through a public field. The
 * factory passes the record through unchecked, so a null record gives a model that holds null.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestEnemyEffectMstModelFactory : AriesSingleton<QuestEnemyEffectMstModelFactory>
    {
        public QuestEnemyEffectMstModel Create(QuestEnemyEffectMstRecord questEnemyEffectMstRecord)
        {
            return new QuestEnemyEffectMstModel(questEnemyEffectMstRecord);
        }
    }

    public class QuestEnemyEffectMstModel
    {
        public QuestEnemyEffectMstRecord questEnemyEffectstRecord;

        public QuestEnemyEffectMstModel(QuestEnemyEffectMstRecord questEnemyEffectstRecord)
        {
            this.questEnemyEffectstRecord = questEnemyEffectstRecord;
        }
    }
}
