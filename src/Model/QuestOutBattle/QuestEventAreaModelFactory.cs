/*
 * Assembles QuestEventAreaModel objects by looking up master data for each event area data model.
 * Create finds the schedule by QuestScheduleMstId and the area by QuestAreaMstId, then finds the
 * map through the area's QuestMapMstId. Because of that chain, the area lookup has to come before
 * the map lookup.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	public class QuestEventAreaModelFactory : AriesSingleton<QuestEventAreaModelFactory>
	{
		public QuestEventAreaModelFactory ()
		{
		}

		public QuestEventAreaModel Create (QuestEventAreaDataModel guestEventAreaDataModel)
		{
			var questScheduleMstModel = AriesSingleton<QuestScheduleMstModelRepository>.Instance.GetByQuestScheduleMstId (guestEventAreaDataModel.QuestScheduleMstId);
			var aliceQuestAreaMstModel = AriesSingleton<AliceQuestAreaMstModelRepository>.Instance.GetByQuestAreaMstId (guestEventAreaDataModel.QuestAreaMstId);

			// The map id comes from the area master model found above, not from the event area
			// data, so this line depends on that lookup.
			var aliceQuestMapMstModel = AriesSingleton<AliceQuestMapMstModelRepository>.Instance.GetByQuestMapMstId (aliceQuestAreaMstModel.QuestMapMstId);

			return new QuestEventAreaModel (guestEventAreaDataModel, questScheduleMstModel, aliceQuestMapMstModel, aliceQuestAreaMstModel);
		}

		/// <summary>
		/// Input order is kept, with one output model per data model; each element costs three
		/// repository lookups.
		/// </summary>
		public List<QuestEventAreaModel> CreateList (List<QuestEventAreaDataModel> questEventAreaDataModelList)
		{
			var retModelList = new List<QuestEventAreaModel> ();
			foreach (var guestEventAreaDataModel in questEventAreaDataModelList) {
				retModelList.Add (Create (guestEventAreaDataModel));
			}
			return retModelList;
		}
	}
}
