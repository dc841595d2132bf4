/*
 * Builds the mission list for a quest result. Each player mission record is paired with the reward
 * record that has the same mission id, if there is one, and with its master data looked up by id
 * through QuestMissionMstModelRepository.
 */
using Aries.Common;
using Boomlagoon.JSON;
using System.Linq;
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultMissionRewardModelFactory : AriesSingleton<QuestResultMissionRewardModelFactory>
    {
        public QuestResultMissionRewardModel Create(QuestMissionRecord questMissionRecord, QuestMissionRewardRecord questMissionRewardRecord)
        {
            var questResultMissionRewardDataModel = QuestResultMissionRewardDataModelFactory.Instance.Create(questMissionRecord, questMissionRewardRecord);
            // The master data is fetched by the mission record's questMissionMstId, so each
            // mission in the list causes one table read.
            var questMissionMstModel = QuestMissionMstModelRepository.Instance.GetByQuestMissionMstId(questMissionRecord.questMissionMstId);
            return new QuestResultMissionRewardModel(questResultMissionRewardDataModel, questMissionMstModel);
        }

        public List<QuestResultMissionRewardModel> CreateList(QuestMissionRecord[] questMissionList, QuestMissionRewardRecord[] missionRewardList)
        {
            var questResultMissionRewardModelList = new List<QuestResultMissionRewardModel>();

            // One model per mission record, in input order; missions with no matching reward give
            // models whose IsNewClear is false.
            foreach (var questMission in questMissionList)
            {
                // FirstOrDefault takes the first reward when several share an id and gives null
                // when none match, which the data model reads as not newly cleared.
                var missionRewardOrNull = missionRewardList.FirstOrDefault(record => record.questMissionMstId == questMission.questMissionMstId);
                questResultMissionRewardModelList.Add(Create(questMission, missionRewardOrNull));
            }

            return questResultMissionRewardModelList;
        }
    }
}
