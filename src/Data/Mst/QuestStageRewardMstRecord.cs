/*
 * Holds a reward row for a quest stage: totalCount paired with an object type, an object id and a
 * count, plus a pickupStatus int.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class QuestStageRewardMstRecord : CachedRecordBase
    {
        public int questStageRewardMstId { get; set; }

        public int questStageMstId { get; set; }

        public int totalCount { get; set; }

        public int objectType { get; set; }

        public int objectId { get; set; }

        public int num { get; set; }

        public int pickupStatus { get; set; }

        public DateTime createdTime { get; set; }
    }
}
