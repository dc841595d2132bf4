/*
 * Wraps quest stage master rows as read-only models and looks them up by stage id or by area id.
 * Each repository call reads the full record set from the Rdb singleton and filters it with LINQ.
 * It then hands each record to the factory singleton, which constructs a model around it. The
 * model keeps the record, and each property reads one field straight from it, with nothing
 * converted.
 */
using System;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.QuestOutBattle
{
    // OOPoint Ordinary Object
    // QuestStageMstの責務。
    // 自身のデータを提供する。
	public class QuestStageMstModel
	{
        /// <summary>
        /// This is the model's only state. Every property reads through this record on each access,
        /// and the model adds nothing of its own.
        /// </summary>
        Alice.Data.Mst.QuestStageMstRecord questStageMstRecord;
                                                            
        /// <summary>
        /// Stores the record as given. Neither this constructor nor the factory checks it.
        /// </summary>
        public QuestStageMstModel(Alice.Data.Mst.QuestStageMstRecord questStageMstRecord)
        {
            this.questStageMstRecord = questStageMstRecord;
        }

        public int QuestStageMstId { get { return questStageMstRecord.questStageMstId; } }
        public int QuestAreaMstId { get { return questStageMstRecord.questAreaMstId; } }
        public string Name { get { return questStageMstRecord.name; } }
        public string Description { get { return questStageMstRecord.description; } }
        public int Level { get { return questStageMstRecord.level; } }
        public int UseStamina { get { return questStageMstRecord.useStamina; } }
		public int UseItemMstId { get { return questStageMstRecord.useItemMstId; } }
        public int LimitSecond { get { return questStageMstRecord.limitSecond; } }
        public int LimitTotalPower { get { return questStageMstRecord.limitTotalPower; } }
        public int QuestBossEnemyMstId { get { return questStageMstRecord.questBossEnemyMstId;  } }     
		public int ObjectType { get { return questStageMstRecord.objectType; } }
		public int ObjectId { get { return questStageMstRecord.objectId; } }
        public int Num { get { return questStageMstRecord.num; } }
        public int Exp { get { return questStageMstRecord.exp; } }
        public int Money { get { return questStageMstRecord.money; } }
        public int ContinueCount { get { return questStageMstRecord.continueCount; } }
		public string BackgroundImageResourceName { get { return questStageMstRecord.backgroundImageResourceName; } }
		public string BackgroundEffectResourceName { get { return questStageMstRecord.backgroundEffectResourceName; } }
		public int BackgroundGroundParticleType { get { return questStageMstRecord.backgroundGroundParticleType; } }
		public int BackgroundParticleTypeA { get { return questStageMstRecord.backgroundParticleTypeA; } }
		public int BackgroundParticleTypeB { get { return questStageMstRecord.backgroundParticleTypeB; } }
		public string NormalWaveBgmQueueSheetName { get { return questStageMstRecord.normalWaveBgmQueueSheetName; } }
		public string NormalWaveBgmQueueName { get { return questStageMstRecord.normalWaveBgmQueueName; } }
		public string BossWaveBgmQueueSheetName { get { return questStageMstRecord.bossWaveBgmQueueSheetName; } }
		public string BossWaveBgmQueueName { get { return questStageMstRecord.bossWaveBgmQueueName; } }
		public DateTime CreatedTime { get { return questStageMstRecord.createdTime; } }
    }

    public class QuestStageMstModelFactory : AriesSingleton<QuestStageMstModelFactory>
    {
        public QuestStageMstModel Create(Alice.Data.Mst.QuestStageMstRecord questStageMstRecord)
        {
            return new QuestStageMstModel(questStageMstRecord);
        }
    }

    public class QuestStageMstModelRepository : AriesSingleton<QuestStageMstModelRepository>
    {
        public IEnumerable<QuestStageMstModel> GetAll()
        {
            // The repository keeps no copy of its own, so each call asks the Rdb again for the
            // stage records.
            var questStageRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.QuestStageMstRecord>();

            // Select is deferred, so models are created only when the caller enumerates the
            // result. Enumerating it twice builds a second set of model instances over the same
            // records.
            return questStageRecordList.Select((Alice.Data.Mst.QuestStageMstRecord questStageRecord) =>
            {
                return AriesSingleton<QuestStageMstModelFactory>.Instance.Create(questStageRecord);
            });
        }

        public QuestStageMstModel GetByQuestStageMstId(int questStageMstId)
        {
            // Scans the stage records for the first one with a matching id. If none matches,
            // FirstOrDefault yields the default record value, which is still passed to the
            // factory. This method therefore returns a model rather than null.
            var QuesstStageMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.QuestStageMstRecord>().Where((record) => record.questStageMstId == questStageMstId).FirstOrDefault();
            return AriesSingleton<QuestStageMstModelFactory>.Instance.Create(QuesstStageMstRecord);
        }

        public IEnumerable<QuestStageMstModel> GetByQuestAreaMstId(int questAreaMstId)
        {
            // Filters by area and sorts ascending by stage id. For example, ids 1003, 1001 and
            // 1002 in area 10 come back as 1001, 1002, 1003. ToList fixes the filtered set at call
            // time.
            var questStageMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.QuestStageMstRecord>().Where((record)=>record.questAreaMstId == questAreaMstId).OrderBy((record)=>record.questStageMstId).ToList();

            // Only the record filtering is eager. Models are still created lazily on each
            // enumeration, as in GetAll.
            return questStageMstRecordList.Select((Alice.Data.Mst.QuestStageMstRecord questStageRecord) =>
            {
                return AriesSingleton<QuestStageMstModelFactory>.Instance.Create(questStageRecord);
            });
        }
    }
}
