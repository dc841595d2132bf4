/*
 * Singleton that matches stage rows to their restriction and job role count rows by questDataId
 * and builds one data model per matched stage.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestJoinStageDataModelFactory : AriesSingleton<QuestJoinStageDataModelFactory>
    {
        /// <summary>
        /// 一致するデータを取り出して、リストを作成し、返す
        /// </summary>
        /// <param name="unitQuestStageList"></param>
        /// <param name="inPossibleUnitQuestStageList"></param>
        /// <param name="JobRoleTypeNumList"></param>
        public List<QuestJoinStageDataModel> CreateList(
            UnitQuestStageListRecord[]    unitQuestStageList, 
            InPossibleUnitQuestStageRecord[] inPossibleUnitQuestStageList,
            JobRoleTypeNumRecord[] JobRoleTypeNumList)
        {
            // The output keeps the order of the stage array, minus the stages that are skipped.
            List<QuestJoinStageDataModel> questJoinStageDataModelList = new List<QuestJoinStageDataModel>();

            // For each stage, the first row in each side array with the same questDataId is used,
            // and any later duplicates are ignored.
            foreach (UnitQuestStageListRecord unitQuestStageListRecord in unitQuestStageList)
            {
                InPossibleUnitQuestStageRecord inPossibleUnitQuestStageListRecord = inPossibleUnitQuestStageList
                    .Where((record)     => record.questDataId == unitQuestStageListRecord.questDataId)
                    .FirstOrDefault((record) => record.questDataId == unitQuestStageListRecord.questDataId);

                // The Where and the FirstOrDefault apply the same predicate, so the result is the
                // first match.
                JobRoleTypeNumRecord JobRoleTypeNumRecord = JobRoleTypeNumList
                    .Where((record)     => record.questDataId == unitQuestStageListRecord.questDataId)
                    .FirstOrDefault((record) => record.questDataId == unitQuestStageListRecord.questDataId);
                
                // A stage with no job role count row is dropped from the output, while a missing
                // restriction row is allowed and stays null. E.g. stages 1, 2 and 3 with count
                // rows only for 1 and 3 yield two models.
                if (JobRoleTypeNumRecord == null) continue;

                questJoinStageDataModelList.Add(Create(unitQuestStageListRecord, inPossibleUnitQuestStageListRecord, JobRoleTypeNumRecord));
            }

            return questJoinStageDataModelList;
        }

        private QuestJoinStageDataModel Create(UnitQuestStageListRecord unitQuestStageListRecord, InPossibleUnitQuestStageRecord inPossibleUnitQuestStageListRecord, JobRoleTypeNumRecord jobRoleTypeNumRecord)
        {
            return new QuestJoinStageDataModel(unitQuestStageListRecord, inPossibleUnitQuestStageListRecord, jobRoleTypeNumRecord);
        }
    }
}
