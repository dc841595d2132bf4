/*
 * Builds a QuestStageMenuModel for one quest area by looking up master data in a fixed order and
 * passing it to the model along with the caller's flags, stage list and user.
 */
using System.Collections.Generic;
using Aries.Common;
using Alice.Model.Character;
using System.Linq;
using Alice.Model.User;

namespace Alice.Model.QuestOutBattle
{
    public class QuestStageMenuModelFactory : AriesSingleton<QuestStageMenuModelFactory>
    {
        public QuestStageMenuModelFactory ()
        {
        }

        public QuestStageMenuModel Create (int questAreaMstId, bool isEventQuest, bool canHardMode, string boostCharacterName, List<QuestAliceStageModel> questAliceStageModelList, UserModel userModel)
        {
            // The area must be loaded first, because it supplies the map id used on the next line.
            var aliceQuestAreaMstModel = AriesSingleton<AliceQuestAreaMstModelRepository>.Instance.GetByQuestAreaMstId(questAreaMstId);
            var aliceQuestMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId(aliceQuestAreaMstModel.QuestMapMstId);
            var questAreaGroupMstModel = AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetListByQuestAreaMstId(questAreaMstId).FirstOrDefault();
            // Uses the current map's MapType and MapGroup, so the result is the set of maps in the
            // same group.
            var mapGroupList = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetListByMapTypeAndGroup(aliceQuestMapMstModel.MapType, aliceQuestMapMstModel.MapGroup);
			// Read through a static getter rather than a repository.
			var questEventPageValue = Alice.Data.QuestOutBattle.QuestEventPageValue.GetQuestEventPageValue();
			
			return new QuestStageMenuModel(isEventQuest, canHardMode, boostCharacterName, aliceQuestMapMstModel, mapGroupList, aliceQuestAreaMstModel, questAliceStageModelList, userModel, questEventPageValue);
        }
    }
}
