using SQLite4Unity3d;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    /// <summary>
    /// Holds one set effect series: a skillMstId with a kind and a rate. For each of the four slots
    /// (head, breast, foot and arm) it holds a display name and a cardUniqueId.
    /// </summary>
    public class SetEffectSeriesMstRecord : CachedRecordBase
    {
        public int setEffectSeriesMstId { get; set; }

        public int skillMstId { get; set; }

        public int kind { get; set; }

        public int rate { get; set; }

        public string headName { get; set; }

        public string breastName { get; set; }

        public string footName { get; set; }

        public string armName { get; set; }

        /// <summary>
        /// These per-slot ids use the same cardUniqueId field name as
        /// SetEffectSeriesGroupNameMstRecord.
        /// </summary>
        public int headCardUniqueId { get; set; }

        public int breastCardUniqueId { get; set; }

        public int footCardUniqueId { get; set; }

        public int armCardUniqueId { get; set; }

        public DateTime createdTime { get; set; }
    }
}
