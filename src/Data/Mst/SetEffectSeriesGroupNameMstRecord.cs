/*
 * Pairs a cardUniqueId with a series group name, plus its own id and a creation time.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class SetEffectSeriesGroupNameMstRecord : CachedRecordBase
    {
        public int setEffectSeriesGroupNameMstId { get; set; }

        public int cardUniqueId { get; set; }

        public string name { get; set; }

        public DateTime createdTime { get; set; }
    }
}
