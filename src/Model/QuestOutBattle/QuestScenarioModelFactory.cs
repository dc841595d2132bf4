/*
 * Builds a QuestScenarioModel for one stage and screen from the scenario master rows of that
 * stage, together with the caller's character list.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Model.Character;

namespace Alice.Model.QuestOutBattle
{
	public class QuestScenarioModelFactory : AriesSingleton<QuestScenarioModelFactory>
	{
		public QuestScenarioModelFactory()
		{
		}
		
		public QuestScenarioModel Create(QuestViewType questViewType, int questStageMstId, List<CharacterModel> characterModelList)
		{
			// Keeps only the rows whose ViewType equals the requested one, preserving repository
			// order, which the model's first-match lookups depend on.
			var aliceQuestScenarioMstModelList = AriesSingleton<AliceQuestScenarioMstModelRepository>.Instance
				.GetByQuestStageMstId(questStageMstId)
				.Where(model => model.ViewType == questViewType)
				.ToList();
			return new QuestScenarioModel(questViewType, aliceQuestScenarioMstModelList, characterModelList);
		}
	}
}
