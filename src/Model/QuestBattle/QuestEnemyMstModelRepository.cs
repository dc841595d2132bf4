/*
 * Reads quest enemy master records synchronously from the local Rdb store and turns each into a
 * QuestEnemyMstModel through the singleton QuestEnemyMstModelFactory. Both lookups fetch the full
 * record list again on every call, and nothing is cached here.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestBattle
{
	public class QuestEnemyMstModelRepository : AriesSingleton<QuestEnemyMstModelRepository>
	{
		public QuestEnemyMstModelRepository ()
		{
		}

		public IEnumerable<QuestEnemyMstModel> GetAll ()
		{
			var questEnemyRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestEnemyMstRecord> ();
			// Select is lazy, so records are converted only as the caller enumerates, and each new
			// enumeration runs the factory again.
			return questEnemyRecordList.Select (questEnemyRecord => AriesSingleton<QuestEnemyMstModelFactory>.Instance.Create (questEnemyRecord));
		}

		public QuestEnemyMstModel GetByQuestEnemyMstId (int questEnemyMstId)
		{
			var questEnemyRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestEnemyMstRecord> ();
			return AriesSingleton<QuestEnemyMstModelFactory>.Instance.Create (questEnemyRecordList.Find (record => record.questEnemyMstId == questEnemyMstId));
		}
	}
}
