/*
 * Builds a QuestResultModel from the raw result records of one quest. Each record or record array
 * is turned into its model by the matching singleton factory. Master data is then looked up from
 * repositories using ids inside the records, and everything is passed to the QuestResultModel
 * constructor in its parameter order.
 */
using Aries.Common;
using Alice.Data.QuestOutBattle;
using Alice.Model.Character;
using Alice.Model.User;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultModelFactory : AriesSingleton<QuestResultModelFactory>
    {
        public QuestResultModel Create(
            QuestResultDataRecord resultData,
            RelationshipConfig relationshipInfo,
            DefaultRewardRecord defaultReward,
            EnemyRewardRecord[] enemyReward,
            StageRoundRewardRecord[] stageRoundReward,
            StageRewardRecord[] stageReward,
            StageJoinRewardRecord[] stageJoinReward,
            QuestMissionRewardRecord[] questMissionReward,
            QuestMissionRecord[] questMissionList,
            QuestMissionCompleteRewardRecord[] questMissionCompleteReward,
            QuestCardBonusRewardRecord[] cardBonusReward,
            QuestFriendRecord[] questFriendRecordList,
            QuestOutBattleEffectRecord effectList,
            QuestRankupResultDataRecord rankupResultData)
        {
            // Record conversion comes first; each of these calls uses only its own inputs, so
            // their order among themselves does not matter.
            var resultDataModel = QuestResultDataModelFactory.Instance.Create(resultData);
            var relationshipConfigModel = QuestRelationshipConfigModelFactory.Instance.Create(relationshipInfo);
            var defaultRewardModel = QuestDefaultRewardModelFactory.Instance.Create(defaultReward);
            var enemyRewardModelList = QuestEnemyRewardModelFactory.Instance.CreateList(enemyReward);
            var cardBonusRewardModelList = QuestCardBonusRewardModelFactory.Instance.CreateList(cardBonusReward);
            // Round rewards also need the stage id from the result record.
            var stageRoundRewardModelList = QuestStageRoundRewardModelFactory.Instance.CreateList(resultData.questStageMstId, stageRoundReward);
            var stageRewardModelList = QuestResultStageRewardModelFactory.Instance.CreateList(stageReward);
            var stageJoinRewardModelList = QuestStageJoinRewardModelFactory.Instance.CreateList(stageJoinReward);
            // Mission rewards are built from the mission list together with the reward records.
            var missionRewardModelList = QuestResultMissionRewardModelFactory.Instance.CreateList(questMissionList, questMissionReward);
            var missionCompleteModel = QuestResultMissionCompleteModelFactory.Instance.Create(questMissionCompleteReward);
            var friendModelList = QuestFriendModelFactory.Instance.CreateList(questFriendRecordList);
            var rankupResultDataModel = QuestRankupResultDataModelFactory.Instance.Create(rankupResultData);
            // The stage must be fetched before the area, since the area id comes from the stage
            // master model.
            var questStageMstModel = QuestStageMstModelRepository.Instance.GetByQuestStageMstId(resultData.questStageMstId);
            // Level-up row for the level reached after the quest, which feeds NextRankExp and the
            // experience gauges; defaultReward must be non-null here.
            var userLevelupMstModel = UserLevelupMstModelRepository.Instance.GetByLevel(defaultReward.levelAfter);
            var AliceQuestAreaMstModel = AliceQuestAreaMstModelRepository.Instance.GetByQuestAreaMstId(questStageMstModel.QuestAreaMstId);
            var questOutBattleEffectModel = QuestOutBattleEffectModelRepository.Instance.Get();
            // Character used for the quest, looked up by the master id in the result record.
            var characterModel = Alice.Model.Character.CharacterModelRepository.Instance.GetByCharacterMstId(resultData.characterMstId);
            // Argument order must match the constructor; card bonus rewards go in the slot after
            // the mission complete model.
            return new QuestResultModel(questStageMstModel, AliceQuestAreaMstModel, userLevelupMstModel, resultDataModel, relationshipConfigModel, defaultRewardModel, enemyRewardModelList, stageRoundRewardModelList, stageRewardModelList, stageJoinRewardModelList, missionRewardModelList, missionCompleteModel, cardBonusRewardModelList, friendModelList, characterModel, questOutBattleEffectModel, rankupResultDataModel);
        }
    }
}
