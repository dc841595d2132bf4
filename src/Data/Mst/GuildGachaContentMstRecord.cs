/*
 * Holds one row of a guild gacha content table, keyed by guildGachaContentMstId. Its
 * guildGachaMstId matches the key of GuildGachaMstRecord.
 */
using SQLite4Unity3d;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    [Serializable]
    public class GuildGachaContentMstRecord : CachedRecordBase
    {
        /// <summary>
        /// SQLite4Unity3d makes this the table's primary key, so each row needs a distinct id.
        /// </summary>
        [PrimaryKey]
        public int guildGachaContentMstId { get; set; }

        public int guildGachaMstId { get; set; }

        public int objectType { get; set; }

        public int objectId { get; set; }

        public int num { get; set; }

        public int limitNum { get; set; }

        public bool isPickUp { get; set; }

        public bool isRare { get; set; }

        public DateTime createdTime { get; set; }
    }
}
