/*
 * Builds a QuestStageRewardModel by turning the raw stamp reward records and the next stamp reward
 * record into models through their own factories.
 */
using Aries.Common;
using Alice.Data.QuestOutBattle;
using UnityEngine;
using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    public class QuestStageRewardModelFactory : AriesSingleton<QuestStageRewardModelFactory>
    {
        public QuestStageRewardModelFactory ()
        {
        }

        public QuestStageRewardModel Create (int questStageMstId, int clearCount, bool completeStatus, StampRewardRecord[] stampRewardRecordList, StampNextRewardRecord stampNextRewardRecord)
        {
            // Both conversions happen before the model is created, because the model stores only
            // models, not records.
            var stampRewardModelList = StampRewardModelFactory.Instance.Create(stampRewardRecordList);
            var stampNextRewardModel = StampNextRewardModelFactory.Instance.Create(stampNextRewardRecord);

			return new QuestStageRewardModel(questStageMstId, clearCount, completeStatus, stampRewardModelList, stampNextRewardModel);
        }
    }
}
