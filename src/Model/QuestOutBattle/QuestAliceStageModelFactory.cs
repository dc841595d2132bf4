/*
 * Assembles one QuestAliceStageModel from a QuestAliceStageDataModel. It looks up each related
 * master model through its repository or factory singleton, keyed by the stage, area and boss
 * enemy IDs the data model carries, and passes them all to the model's constructor.
 */
using System.Linq;
using Alice.Model.Config;
using Alice.Model.QuestBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// アリスステージ一覧の各Modelを生成するクラス
    /// </summary>
    public class QuestAliceStageModelFactory : AriesSingleton<QuestAliceStageModelFactory>
    {
        /// <summary>
        /// アリスステージ一覧の画面用のModelを生成します
        /// </summary>
        /// <param name="questAliceStageDataModel">アリスステージ一覧の画面Model</param>
        /// <returns>アリスステージ一覧の画面用のModel</returns>
        public QuestAliceStageModel Create(QuestAliceStageDataModel questAliceStageDataModel)
        {
            var questStageMstModel =
                AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(
                    questAliceStageDataModel.QuestStageMstId);
            // Only the first area-group record for the area is used. When there is none,
            // FirstOrDefault gives null.
            var aliceQuestAreaGroupMstModel =
                AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance
                    .GetListByQuestAreaMstId(questAliceStageDataModel.QuestAreaMstId).FirstOrDefault();
            var questMissionMstModelList =
                AriesSingleton<QuestMissionMstModelRepository>.Instance.GetListByQuestStageMstId(
                    questAliceStageDataModel.QuestStageMstId);
            var questFirstClearRewardModel =
                AriesSingleton<QuestFirstClearRewardModelFactory>.Instance.Create(questAliceStageDataModel);
            var questInPossibleStageModel = AriesSingleton<QuestBaseInPossibleStageModelFactory>.Instance.Create(
                    questAliceStageDataModel.TermsType1, questAliceStageDataModel.TermsType2,
                    questAliceStageDataModel.TermsType3, questAliceStageDataModel.TermsType4);
            var bossQuestEnemyMstModel =
                AriesSingleton<QuestEnemyMstModelRepository>.Instance.GetByQuestEnemyMstId(
                    questAliceStageDataModel.StageBossEnemyId);
            // The enemy config is not keyed by anything on the stage, so every stage model built
            // here receives the result of the same call.
            var questEnemyConfigModel = AriesSingleton<ConfigRepository>.Instance.GetQuestEnemyConfigModel();
            // The campaign master is looked up only when the data model reports a campaign.
            // Otherwise null is passed, which makes ExistsCampaign false on the built model and
            // makes UseStamina charge the full stamina.
            QuestCampaignMstModel aliceCampaignMstModel = null;
            if (questAliceStageDataModel.ExistsCampaign)
            {
                aliceCampaignMstModel =
                    AriesSingleton<QuestCampaignMstModelRepository>.Instance.GetByQuestStageMstId(
                        questAliceStageDataModel.QuestStageMstId);
            }
            return new QuestAliceStageModel(questAliceStageDataModel, questStageMstModel,
                aliceQuestAreaGroupMstModel, questMissionMstModelList,
                questFirstClearRewardModel, questInPossibleStageModel, bossQuestEnemyMstModel, questEnemyConfigModel, aliceCampaignMstModel);
        }
    }
}
