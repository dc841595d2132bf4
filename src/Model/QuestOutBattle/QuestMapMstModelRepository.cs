/*
 * Gives map master models built from the QuestMapMstRecord table. Every call reads the whole table
 * synchronously from the Rdb singleton and wraps records through QuestMapMstModelFactory.
 */
using Alice.Data.Mst;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    public class QuestMapMstModelRepository : AriesSingleton<QuestMapMstModelRepository>
    {
        public IEnumerable<QuestMapMstModel> GetAll()
        {
            var questMapRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestMapMstRecord>();
            // Select is lazy, so the models are built only when the caller enumerates them, and
            // again on each new enumeration.
            return questMapRecordList.Select(questMapRecord => AriesSingleton<QuestMapMstModelFactory>.Instance.Create(questMapRecord));
        }

        public QuestMapMstModel GetByQuestMapMstId(int questMapMstId)
        {
            var questMapRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<QuestMapMstRecord>();
            // Find returns the first record with this id. If none matches, it returns the type's
            // default value, and that value is still wrapped and returned.
            var questMapRecord = questMapRecordList.Find(record => record.questMapMstId == questMapMstId);

            return AriesSingleton<QuestMapMstModelFactory>.Instance.Create(questMapRecord);
        }
    }
}
