/*
 * Creates a QuestScheduleMstModel from one schedule record.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
	public class QuestScheduleMstModelFactory : AriesSingleton<QuestScheduleMstModelFactory>
	{
		public QuestScheduleMstModelFactory()
		{
		}
		
		public QuestScheduleMstModel Create(QuestScheduleMstRecord questScheduleMstRecord)
		{
			return new QuestScheduleMstModel(questScheduleMstRecord);
		}
	}
}
