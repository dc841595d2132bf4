/*
 * Holds a reward for the mission with this questMissionMstId. Here objectType and objectId are
 * strings, while other reward rows use ints.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class QuestMissionRewardMstRecord : CachedRecordBase
    {
        public int questMissionRewardMstId { get; set; }

        public int questMissionMstId { get; set; }

        public string objectType { get; set; }

        public string objectId { get; set; }

        public int num { get; set; }

        public DateTime createdTime { get; set; }
    }
}
