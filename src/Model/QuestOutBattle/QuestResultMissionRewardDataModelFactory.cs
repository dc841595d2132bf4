/*
 * Singleton factory that builds a QuestResultMissionRewardDataModel from a mission record and an
 * optional reward record, which may be null.
 */
using Aries.Common;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultMissionRewardDataModelFactory : AriesSingleton<QuestResultMissionRewardDataModelFactory>
    {
        public QuestResultMissionRewardDataModel Create(QuestMissionRecord questMissionRecord, QuestMissionRewardRecord questMissionRewardRecord)
        {
            return new QuestResultMissionRewardDataModel(questMissionRecord, questMissionRewardRecord);
        }
    }
}
