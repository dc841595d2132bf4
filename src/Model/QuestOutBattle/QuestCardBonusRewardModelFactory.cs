/*
 * Wraps card bonus reward records in QuestCardBonusRewardModel objects, one per record, in array
 * order. CreateList returns an empty list rather than null for a null or empty array. CreateIList
 * builds on CreateList and hands the same models out as IQuestDropRewardModel, so they can share a
 * list with other drop reward models such as QuestEnemyRewardModel.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;
using System.Collections.Generic;
using RenvaNix.Util;
using System.Linq;

namespace Alice.Model.QuestOutBattle
{
	public class QuestCardBonusRewardModelFactory : AriesSingleton<QuestCardBonusRewardModelFactory>
	{
		public QuestCardBonusRewardModelFactory ()
		{
		}

		public QuestCardBonusRewardModel Create (QuestCardBonusRewardRecord questCardBonusRewardRecord)
		{
			return new QuestCardBonusRewardModel (questCardBonusRewardRecord);
		}

		public List<QuestCardBonusRewardModel> CreateList (QuestCardBonusRewardRecord[] questCardBonusRewardRecordList)
		{
			var retList = new List<QuestCardBonusRewardModel> ();

			if (questCardBonusRewardRecordList.IsNullOrEmpty ()) {
				return retList;
			}

			foreach (var record in questCardBonusRewardRecordList) {
				retList.Add (Create (record));
			}

			return retList;
		}

		public List<IQuestDropRewardModel> CreateIList (QuestCardBonusRewardRecord[] questCardBonusRewardRecordList)
		{
			var questCardBonusList = CreateList (questCardBonusRewardRecordList);
			// List<T> is not covariant, so each model is cast on its own and collected into a new
			// list of the interface type.
			return questCardBonusList.Select (model => (IQuestDropRewardModel)model).ToList ();
		}
	}
}
