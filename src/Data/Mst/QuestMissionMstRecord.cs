/*
 * Holds one mission of a quest stage: a name, a description, a level, a missionType, and two int
 * values, missionValue and missionValue2.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class QuestMissionMstRecord : CachedRecordBase
    {
        public int questMissionMstId { get; set; }

        public int questStageMstId { get; set; }

        public string name { get; set; }

        public string description { get; set; }

        public int level { get; set; }

        public int missionType { get; set; }

        public int missionValue { get; set; }

        public int missionValue2 { get; set; }

        public DateTime createdTime { get; set; }
    }
}
