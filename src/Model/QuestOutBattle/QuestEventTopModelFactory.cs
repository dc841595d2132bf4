/*
 * Creates a QuestEventTopModel from a list of event area models; the list is passed through as is,
 * so later changes to it show in the model.
 */
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	public class QuestEventTopModelFactory : AriesSingleton<QuestEventTopModelFactory>
	{
		public QuestEventTopModelFactory ()
		{
		}

		public QuestEventTopModel Create (List<QuestEventAreaModel> questEventAreaModelList)
		{
			return new QuestEventTopModel (questEventAreaModelList);
		}
	}
}
