/*
 * Reads quest schedule master records synchronously from the local database and wraps them as
 * models through the factory.
 */
using System.Collections.Generic;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;
using System.Linq;

namespace Alice.Model.QuestOutBattle
{
	public class QuestScheduleMstModelRepository : AriesSingleton<QuestScheduleMstModelRepository>
	{
		public QuestScheduleMstModelRepository ()
		{
		}	

		public List<QuestScheduleMstModel> GetAll(){
			// Copies every record and wraps each one, in the order they were read.
			var records = Rdb.Instance.GetDataSync<QuestScheduleMstRecord>().ToList();
			return records.Select(rec => QuestScheduleMstModelFactory.Instance.Create(rec)).ToList();
		}

		public QuestScheduleMstModel GetByQuestScheduleMstId(int questScheduleMstId){
			// The first record whose id matches is wrapped. Whatever Find returns is passed to the
			// factory as is.
			var rec = Rdb.Instance.GetDataSync<QuestScheduleMstRecord>()
						.Find(record => record.questScheduleMstId == questScheduleMstId);
			return QuestScheduleMstModelFactory.Instance.Create(rec);
		}
	}
}
