/*
 * Tracks which quest areas the user already knows as local records keyed by area master id. A thin
 * model exposes the id, a singleton factory builds it, and a repository reads all records or
 * registers a batch of ids. Reading goes from the repository through Rdb and the factory to
 * models. Writing builds bare records straight from the ids.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestOutBattle
{
    [DumpAttribute]
    public class QuestUserKnownAreaDataModel
    {
        private QuestUserKnownAreaDataRecord questUserKnownAreaDataRecord;

        public QuestUserKnownAreaDataModel(QuestUserKnownAreaDataRecord
                                              questUserKnownAreaDataRecord)
        {
            this.questUserKnownAreaDataRecord = questUserKnownAreaDataRecord;
        }
        public int questAreaMstId
        {
            get
            {
                return questUserKnownAreaDataRecord.questAreaMstId;
            }
        }
    }

    public class QuestUserKnownAreaDataModelFactory :
        AriesSingleton<QuestUserKnownAreaDataModelFactory>
    {
        public QuestUserKnownAreaDataModel Create(QuestUserKnownAreaDataRecord
                                                 questUserKnownAreaDataRecord)
        {
            return new QuestUserKnownAreaDataModel(questUserKnownAreaDataRecord);
        }
    }

    public class QuestUserKnownAreaDataModelRepository :
       AriesSingleton<QuestUserKnownAreaDataModelRepository>
    {
        public List<QuestUserKnownAreaDataModel> GetAll()
        {
            // ToList materializes the models here, so each call queries the store once and returns
            // an independent list.
            var recordList = Rdb.Instance.GetDataSync<QuestUserKnownAreaDataRecord>();
            return recordList.Select(record => QuestUserKnownAreaDataModelFactory.
                    Instance.Create(record)).ToList();
        }

        public void InsertOrReplace(List<int> questMstIds)
        {
            // Select is lazy and ToArray below runs it; an empty id list sends an empty array to
            // the store.
            var records = questMstIds.Select(id =>
            {
                var record = new QuestUserKnownAreaDataRecord();
                record.questAreaMstId = id;
                return record;
            });
            Rdb.Instance.RegistrationDataAtLocalDB(records.ToArray());
        }
    }
}

namespace Alice.Data.QuestOutBattle
{
    [System.Serializable]
    public class QuestUserKnownAreaDataRecord : ExcludeDeleteLocalUserRecord
    {
        /// <summary>
        /// As the primary key, it allows one row per area id.
        /// </summary>
        [SQLite4Unity3d.PrimaryKey]
        public int questAreaMstId { get; set; }
    }
}
