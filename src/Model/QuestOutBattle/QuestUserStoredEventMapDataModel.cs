/*
 * Remembers the level type last used on an event map for each quest map group, as local records
 * keyed by questMapGroupType. The repository's read and write paths both go through
 * GetRecordByQuestMapGroupType. That method creates and stores a Normal-level record the first
 * time a group is requested, so a plain read can write to the store. A singleton factory wraps the
 * record in a read-only model that casts its ints to QuestMapGroupType and QuestLevelType.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Aries.Common;
using RenvaNix.Core.Local;
using System.Linq;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// 最後にやったイベントマップデータ
    /// </summary>
    [DumpAttribute]
    public class QuestUserStoredEventMapDataModel
    {
        private QuestUserStoredEventMapRecord questUserStoredEventMapRecord;

        public QuestUserStoredEventMapDataModel(
            QuestUserStoredEventMapRecord questUserStoredEventMapRecord)
        {
            this.questUserStoredEventMapRecord = questUserStoredEventMapRecord;
        }

        /// <summary>
        /// クエストマップグループタイプ
        /// </summary>
        public QuestMapGroupType QuestMapGroupType
        {
            get
            {
                return (QuestMapGroupType)questUserStoredEventMapRecord.questMapGroupType;
            }
        }

        /// <summary>
        /// クエストレベルタイプ
        /// </summary>
        public QuestLevelType QuestLevelType
        {
            // Reads Normal for a group whose record was first created by a repository read.
            get { return (QuestLevelType)questUserStoredEventMapRecord.questLevelType; }
        }
    }
    /// <summary>
    /// 最後のイベントマップのデータのファクトリー
    /// </summary>
    public class QuestUserStoredEventMapDataModelFactory : AriesSingleton<QuestUserStoredEventMapDataModelFactory>
    {
        /// <summary>
        /// 作成
        /// </summary>
        public QuestUserStoredEventMapDataModel Create(QuestUserStoredEventMapRecord questUserStoredEventMapRecord)
        {
            return new QuestUserStoredEventMapDataModel(questUserStoredEventMapRecord);
        }
    }

    public class QuestUserStoredEventMapDataModelRepository :
                 AriesSingleton<QuestUserStoredEventMapDataModelRepository>
    {
        private List<QuestUserStoredEventMapRecord> GetAllRecord()
        {
            return Rdb.Instance.GetDataSync<QuestUserStoredEventMapRecord>();
        }

        /// <summary>
        /// questMapGroupTypeから最後のイベントマップのデータを取得する
        /// </summary>
        /// <param name="questMapGroupType"></param>
        private QuestUserStoredEventMapRecord GetRecordByQuestMapGroupType(int questMapGroupType)
        {
            // Loads every stored record and filters in memory, taking the first with a matching
            // group.
            var record = Rdb.Instance.GetDataSync<QuestUserStoredEventMapRecord>().
                            FirstOrDefault(item => item.questMapGroupType == questMapGroupType);
            // A missing group is created at Normal and registered immediately, so later reads of
            // that group return the stored level instead of building a new default.
            if (record == null)
            {
                record = new QuestUserStoredEventMapRecord();
                record.questMapGroupType = questMapGroupType;
                record.questLevelType = (int)QuestLevelType.Normal;//最初の段階でノーマルクエストレベル設定する
                Rdb.Instance.RegistrationDataAtLocalDB(record);
            }
            return record;
        }

        /// <summary>
        /// GetByQuestMapGroupType
        /// </summary>
        /// <param name="questMapGroupType"></param>
        /// <returns></returns>
        public QuestUserStoredEventMapDataModel GetByQuestMapGroupType(
            QuestMapGroupType questMapGroupType)
        {
            // Casts the enum and defers to the int overload, so both overloads share the
            // create-on-first-read behaviour.
            return GetByQuestMapGroupType((int)questMapGroupType);
        }

        /// <summary>
        /// GetByQuestMapGroupType
        /// </summary>
        /// <param name="questMapGroupType"></param>
        /// <returns></returns>
        public QuestUserStoredEventMapDataModel GetByQuestMapGroupType(
            int questMapGroupType)
        {
            return QuestUserStoredEventMapDataModelFactory.Instance.Create(
                GetRecordByQuestMapGroupType(questMapGroupType));
        }

        /// <summary>
        /// Upsert
        /// </summary>
        /// <param name="questMapGroupType"></param>
        /// <param name="questLevelType"></param>
        public void Upsert(int questMapGroupType, QuestLevelType questLevelType)
        {
            Upsert(questMapGroupType, (int)questLevelType);
        }

        /// <summary>
        /// Upsert
        /// </summary>
        /// <param name="questMapGroupType"></param>
        /// <param name="questLevelType"></param>
        public void Upsert(int questMapGroupType, int questLevelType)
        {
            // For a group not seen before, GetRecordByQuestMapGroupType registers a Normal record
            // first, and then the same object is registered again here with the requested level.
            var record = GetRecordByQuestMapGroupType(questMapGroupType);
            record.questLevelType = questLevelType;
            Rdb.Instance.RegistrationDataAtLocalDB(record);
        }
    }
}

namespace Alice.Data.QuestOutBattle
{
    [System.Serializable]
    public class QuestUserStoredEventMapRecord : ExcludeDeleteLocalUserRecord
    {
        /// <summary>
        /// The primary key allows one row per map group, so each group keeps a single last-used
        /// level.
        /// </summary>
        [SQLite4Unity3d.PrimaryKey]
        public int questMapGroupType { get; set; }

        public int questLevelType { get; set; }
    }
}
