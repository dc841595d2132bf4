/*
 * Holds one guild gacha row, keyed by guildGachaMstId, with a pay item id, a price, and a start
 * and end time.
 */
using SQLite4Unity3d;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    [Serializable]
    public class GuildGachaMstRecord : CachedRecordBase
    {
        [PrimaryKey]
        public int guildGachaMstId { get; set; }

        public int payItemId { get; set; }

        public int price { get; set; }

        public DateTime startTime { get; set; }

        public DateTime endTime { get; set; }

        public DateTime createdTime { get; set; }
    }
}
