/*
 * Singleton that builds stage models. CreateList first builds the matched data models through
 * QuestJoinStageDataModelFactory, then Create resolves, for each one, the map, area, stage and
 * boss enemy master records by the ids it carries, along with the shared enemy config. The order
 * of the result follows the data model list.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Alice.Model.Config;
using Alice.Model.QuestBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestJoinStageModelFactory : AriesSingleton<QuestJoinStageModelFactory>
    {
        public QuestJoinStageModel Create(QuestJoinStageDataModel questJoinStageDataModel)
        {
            // These four lookups run on every Create call, and their results go to the model
            // without null checks.
            AliceQuestMapMstModel aliceQuestMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(questJoinStageDataModel.QuestMapMstId);
            AliceQuestAreaMstModel aliceQuestAreaMstModel = AriesSingleton<AliceQuestAreaMstModelRepository>.Instance.GetByQuestAreaMstId(questJoinStageDataModel.QuestAreaMstId);
            QuestStageMstModel questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(questJoinStageDataModel.QuestStageMstId);
            QuestEnemyMstModel questEnemyMstModel = AriesSingleton<QuestEnemyMstModelRepository>.Instance.GetByQuestEnemyMstId(questJoinStageDataModel.StageBossEnemyId);
            // The same config source is read for every stage.
            QuestEnemyConfigModel questEnemyConfigModel = AriesSingleton<ConfigRepository>.Instance.GetQuestEnemyConfigModel();
            
            return new QuestJoinStageModel(questJoinStageDataModel, aliceQuestMapMstModel, aliceQuestAreaMstModel, questStageMstModel, questEnemyMstModel, questEnemyConfigModel);
        }

        public List<QuestJoinStageModel> CreateList(UnitQuestStageListRecord[] unitQuestStageList, InPossibleUnitQuestStageRecord[] inPossibleUnitQuestStageList, JobRoleTypeNumRecord[] JobRoleTypeNumList)
        {
            List<QuestJoinStageModel> questJoinStageModelList = new List<QuestJoinStageModel>();
            
            // Stages without a job role count row are already dropped here, so the result can be
            // shorter than the input.
            List<QuestJoinStageDataModel> questJoinStageDataModelList =
                AriesSingleton<QuestJoinStageDataModelFactory>.Instance.CreateList(
                    unitQuestStageList, inPossibleUnitQuestStageList, JobRoleTypeNumList);

            foreach (QuestJoinStageDataModel questJoinStageDataModel in questJoinStageDataModelList)
            {
                // Goes through the singleton instance, which for this class is the same object as
                // this one.
                questJoinStageModelList.Add(AriesSingleton<QuestJoinStageModelFactory>.Instance.Create(questJoinStageDataModel));
            }
            
            return questJoinStageModelList;
        }
    }
}
