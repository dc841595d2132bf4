/*
 * Holds, for one gvgEventId and a result value, the object type, object id and count of a reward,
 * plus a creation time.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class GvgUltimateRewardMstRecord : CachedRecordBase
    {
        public int gvgUltimateRewardMstId { get; set; }

        public int gvgEventId { get; set; }

        public int result { get; set; }

        public int objectType { get; set; }

        public int objectId { get; set; }

        public int num { get; set; }

        public DateTime CreatedTime { get; set; }
    }
}
