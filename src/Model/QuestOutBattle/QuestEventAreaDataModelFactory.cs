/*
 * Builds a QuestEventAreaDataModel around one event area record;
 * QuestEventAreaDataModelRepository.GetAll calls this once for each record it reads.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	public class QuestEventAreaDataModelFactory : AriesSingleton<QuestEventAreaDataModelFactory>
	{
		public QuestEventAreaDataModelFactory ()
		{
		}

		public QuestEventAreaDataModel Create (EventAreaListRecord eventAreaListRecord)
		{
			return new QuestEventAreaDataModel (eventAreaListRecord);
		}
	}
}
