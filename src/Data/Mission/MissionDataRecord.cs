/*
 * Local table row keyed by missionDataId that holds one user's progress on a mission: master and
 * unique ids, a count, a status, a reset time, and creation and update times.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mission
{
    [Serializable]
    public class MissionDataRecord : RenvaNix.Core.Local.RecordBase
    {
        [SQLite4Unity3d.PrimaryKey]
        public int missionDataId { get; set; }
        public int missionMstId { get; set; }
        public int missionUniqueId { get; set; }
        public int userId { get; set; }
        public DateTime resetTime { get; set; }
        public int count { get; set; }
        public int status { get; set; }
        public DateTime createdTime { get; set; }
        public DateTime updatedTime { get; set; }
    }
}
