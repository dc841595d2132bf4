/*
 * Groups the four models that describe one event area: its area data and the matching schedule,
 * map and area master models. All four are set once in the constructor, cannot be replaced from
 * outside, and are supplied by QuestEventAreaModelFactory.
 */
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	public class QuestEventAreaModel
	{
		public QuestEventAreaModel (
			QuestEventAreaDataModel questEventAreaDataModel,
			QuestScheduleMstModel questScheduleMstModel,
			AliceQuestMapMstModel aliceQuestMapMstModel,
			AliceQuestAreaMstModel aliceQuestAreaMstModel)
		{
			QuestEventAreaDataModel = questEventAreaDataModel;
			QuestScheduleMstModel = questScheduleMstModel;
			AliceQuestMapMstModel = aliceQuestMapMstModel;
			AliceQuestAreaMstModel = aliceQuestAreaMstModel;
		}

		public QuestEventAreaDataModel QuestEventAreaDataModel { get; private set; }

		public QuestScheduleMstModel QuestScheduleMstModel { get; private set; }

		public AliceQuestMapMstModel AliceQuestMapMstModel { get; private set; }

		public AliceQuestAreaMstModel AliceQuestAreaMstModel { get; private set; }
	}
}
