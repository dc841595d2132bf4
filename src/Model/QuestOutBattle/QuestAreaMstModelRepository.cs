/*
 * Reads area master records from the local database and wraps them in models, either all at once
 * or by area id.
 */
using System.Collections.Generic;
using System.Linq;
using RenvaNix;
using Alice.Data.Mst;
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestAreaMstModelRepository : AriesSingleton<QuestAreaMstModelRepository>
    {
        /// <summary>
        /// alldatamodel
        /// </summary>
        public List<QuestAreaMstModel> GetAll()
        {
            List<QuestAreaMstRecord> questAreaRecordList = Rdb.Instance.GetDataSync<QuestAreaMstRecord>();

            // ToList builds every model immediately, unlike the lazy campaign repository.
            return questAreaRecordList.Select((QuestAreaMstRecord questAreaRecord) => QuestAreaMstModelFactory.Instance.Create(questAreaRecord)).ToList();
        }

        public QuestAreaMstModel GetByQuestAreaMstId(int questAreaMstId)
        {
            // Find returns null when no record has the id, and the factory still wraps it, so the
            // result is never null even though its record may be.
            return QuestAreaMstModelFactory.Instance.Create(Rdb.Instance.GetDataSync<QuestAreaMstRecord>().Find((record) => record.questAreaMstId == questAreaMstId));
        }
    }
}
