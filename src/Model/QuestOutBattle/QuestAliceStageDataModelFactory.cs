/*
 * Singleton factory that builds a QuestAliceStageDataModel from the stage, mission, campaign and
 * InPossibleUnitQuestStageRecord inputs, passing them unchanged so the model's null rules apply.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestAliceStageDataModelFactory : AriesSingleton<QuestAliceStageDataModelFactory>
    {
        public QuestAliceStageDataModel Create(StageListRecord stageListRecord, List<QuestMissionRecord> questMissionList, CampaignListRecord campaignListRecord , InPossibleUnitQuestStageRecord allInPossible)
        {
            return new QuestAliceStageDataModel(stageListRecord, questMissionList, campaignListRecord,allInPossible);
        }
    }
}
