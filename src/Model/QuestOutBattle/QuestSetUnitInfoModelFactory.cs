/*
 * Creates a QuestSetUnitInfoModel from a list of quest friends.
 */
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	public class QuestSetUnitInfoModelFactory : AriesSingleton<QuestSetUnitInfoModelFactory>
	{
		public QuestSetUnitInfoModelFactory()
		{
		}

		public QuestSetUnitInfoModel Create(List<QuestFriendModel> questFriendModelList)
		{
			return new QuestSetUnitInfoModel(questFriendModelList);
		}
	}
}
