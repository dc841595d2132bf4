/*
 * Holds the event area models as the very list passed to the constructor, which is kept rather
 * than copied.
 */
using System.Collections.Generic;

namespace Alice.Model.QuestOutBattle
{
	public class QuestEventTopModel
	{
		public QuestEventTopModel (List<QuestEventAreaModel> questEventAreaModelList)
		{
			QuestEventAreaModelList = questEventAreaModelList;
		}

		public List<QuestEventAreaModel> QuestEventAreaModelList { get; private set; }

	}
}
