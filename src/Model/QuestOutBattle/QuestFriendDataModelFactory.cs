/*
 * Turns friend records into QuestFriendDataModel objects, one per record, in array order.
 * CreateList returns an empty list for a null or empty array, so callers such as
 * QuestFriendModelFactory can loop over the result without a null check.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using RenvaNix.Util;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	public class QuestFriendDataModelFactory : AriesSingleton<QuestFriendDataModelFactory>
	{
		public QuestFriendDataModelFactory ()
		{
		}

		public QuestFriendDataModel Create(QuestFriendRecord friendListRecord)
		{
			return new QuestFriendDataModel (friendListRecord);
		}

		public List<QuestFriendDataModel> CreateList(QuestFriendRecord[] questFriendRecordList)
		{
			List<QuestFriendDataModel> retList = new List<QuestFriendDataModel> ();

			if (questFriendRecordList.IsNullOrEmpty ()) {
				return retList;
			}

			foreach (QuestFriendRecord record in questFriendRecordList) {
				retList.Add (Create (record));
			}

			return retList;
		}
	}
}
