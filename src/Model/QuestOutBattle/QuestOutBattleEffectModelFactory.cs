/*
 * Singleton factory that wraps a QuestOutBattleEffectRecord in a QuestOutBattleEffectModel,
 * passing the record through with no check.
 */
using Aries.Common;
using Alice.Data.Mst;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestOutBattleEffectModelFactory : AriesSingleton<QuestOutBattleEffectModelFactory>
    {
        public QuestOutBattleEffectModel Create(QuestOutBattleEffectRecord questOutBattleEffectRecord)
        {
            return new QuestOutBattleEffectModel(questOutBattleEffectRecord);
        }

    }
}
