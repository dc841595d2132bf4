/*
 * Wraps quest stage reward master rows as read-only models and looks them up by reward id or by
 * stage id. Each repository call reads the reward records from the Rdb singleton and narrows them
 * with a predicate. It then passes each match to the factory singleton, whose Create only
 * constructs a model around the record. Properties read fields directly from the stored record.
 */
using System;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.QuestOutBattle
{
    // OOPoint Ordinary Object
    // QuestStageRewardMstの責務。
    // 自身のデータを提供する。
	public class QuestStageRewardMstModel
	{
        /// <summary>
        /// This is the model's only state, and every property reads this record on access.
        /// </summary>
        Alice.Data.Mst.QuestStageRewardMstRecord questStageRewardMstRecord;
                                                            
        public QuestStageRewardMstModel(Alice.Data.Mst.QuestStageRewardMstRecord questStageRewardMstRecord)
        {
            this.questStageRewardMstRecord = questStageRewardMstRecord;
        }

        public int QuestStageRewardMstId { get { return questStageRewardMstRecord.questStageRewardMstId; } }
        public int QuestStageMstId { get { return questStageRewardMstRecord.questStageMstId; } }
        public int TotalCount { get { return questStageRewardMstRecord.totalCount; } }
		public int ObjectType { get { return questStageRewardMstRecord.objectType; } }
		public int ObjectId { get { return questStageRewardMstRecord.objectId; } }
        public int Num { get { return questStageRewardMstRecord.num; } }
        public int PickupStatus { get { return questStageRewardMstRecord.pickupStatus; } }
		public DateTime CreatedTime { get { return questStageRewardMstRecord.createdTime; } }
    }

    public class QuestStageRewardMstModelFactory : AriesSingleton<QuestStageRewardMstModelFactory>
    {
        public QuestStageRewardMstModel Create(Alice.Data.Mst.QuestStageRewardMstRecord questStageRewardMstRecord)
        {
            return new QuestStageRewardMstModel(questStageRewardMstRecord);
        }
    }

    public class QuestStageRewardMstModelRepository : AriesSingleton<QuestStageRewardMstModelRepository>
    {
        public IEnumerable<QuestStageRewardMstModel> GetAll()
        {
            var questStageRewardRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.QuestStageRewardMstRecord>();

            // Models are produced lazily by Select, so each enumeration of the returned sequence
            // constructs fresh instances.
            return questStageRewardRecordList.Select((Alice.Data.Mst.QuestStageRewardMstRecord questStageRewardRecord) =>
            {
                return AriesSingleton<QuestStageRewardMstModelFactory>.Instance.Create(questStageRewardRecord);
            });
        }

        public QuestStageRewardMstModel GetByQuestStageRewardMstId(int questStageRewardMstId)
        {
            // Find picks the first record whose reward id matches. Whatever Find returns when
            // nothing matches is still passed to Create, so this method itself never returns null.
            var questStageRewardMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.QuestStageRewardMstRecord>().Find((record) => record.questStageRewardMstId == questStageRewardMstId);
            return AriesSingleton<QuestStageRewardMstModelFactory>.Instance.Create(questStageRewardMstRecord);
        }

        public IEnumerable<QuestStageRewardMstModel> GetListByQuestStageMstId(int questStageMstId)
        {
            // Collects every reward row tied to the stage in the order the Rdb gives them, with no
            // sorting. The Select below then builds models lazily from this fixed list.
            var questStageRewardMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.QuestStageRewardMstRecord>().Where((record)=>record.questStageMstId == questStageMstId).ToList();
            return questStageRewardMstRecordList.Select((record)=> {
                return AriesSingleton<QuestStageRewardMstModelFactory>.Instance.Create(record);
            });
        }
    }
}
