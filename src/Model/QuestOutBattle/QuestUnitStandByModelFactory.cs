/*
 * Singleton factory that assembles a QuestUnitStandByModel from caller-supplied values plus three
 * lookups: the stage master model by stage ID, the area master model by the area ID stored on that
 * stage, and the user config. The area lookup uses the stage model's area ID, while the
 * questAreaMstId argument is passed into the model unchanged.
 */
using System.Collections.Generic;
using Alice.Config.QuestMenu;
using Alice.Data.Mst;
using Alice.Model.Config;
using Alice.Model.Deck;
using Alice.Model.User;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestUnitStandByModelFactory : AriesSingleton<QuestUnitStandByModelFactory>
    {
        public QuestUnitStandByModel Create
        (
            int questAreaMstId,
            int questStageMstId,
            QuestStartType questStartType,
            bool isEventQuest,
            int battleNum,
            int questDataId,
            int totalPowerThreshold,
            UserModel userModel,
            QuestFirstClearRewardModel questFirstClearRewardModel,
            QuestJoinRewardModel questJoinRewardModel,
            List<QuestDropRewardModel> questDropRewardModelList,
            QuestStageRewardModel questStageRewardModel,
            List<DeckModel> deckModelList,
            QuestScenarioModel questScenarioModel,
            List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModel
        )
        {
            // Must come first, because the area lookup on the next line reads this stage's
            // QuestAreaMstId.
            var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(questStageMstId);
            var aliceQuestAreaMstModel = AriesSingleton<AliceQuestAreaMstModelRepository>.Instance.GetByQuestAreaMstId(questStageMstModel.QuestAreaMstId);
            var userConfigModel = AriesSingleton<ConfigRepository>.Instance.GetUserConfig();
            // The constructor selects a deck and changes the scenario character, so deckModelList
            // and questScenarioModel must be non-null here.
            var questUnitStandByModel = new QuestUnitStandByModel
            (
                questAreaMstId,
                questStageMstId,
                questStartType,
                isEventQuest,
                battleNum,
                questDataId,
                totalPowerThreshold,
                userModel,
                userConfigModel,
                aliceQuestAreaMstModel,
                questStageMstModel,
                questFirstClearRewardModel,
                questJoinRewardModel,
                questDropRewardModelList,
                questStageRewardModel,
                deckModelList,
                questScenarioModel,
                questUnitCardBonusRewardModel
            );

            return questUnitStandByModel;
        }
    }
}
