/*
 * Holds, for one gvgEventId and a winPoint value, the object type, object id and count of a win
 * point reward. Its shape matches the ranking reward row.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class GvgUltimateWinPointRewardMstRecord : CachedRecordBase
    {
        public int gvgUltimateWinPointRewardMstId { get; set; }

        public int gvgEventId { get; set; }

        public int winPoint { get; set; }

        public int objectType { get; set; }

        public int objectId { get; set; }

        public int num { get; set; }

        public DateTime CreatedTime { get; set; }
    }
}
