/*
 * Holds a pickup row keyed by gachaPickupMstId. It ties an object type and id to gachaGachaMstId,
 * with a pickupSkillType and a priority value.
 */
using SQLite4Unity3d;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    [Serializable]
    public class GuildGachaPickupMstRecord : CachedRecordBase
    {
        [PrimaryKey]
        public int gachaPickupMstId { get; set; }

        public int gachaGachaMstId { get; set; }

        public int objectType { get; set; }

        public int objectId { get; set; }

        public int pickupSkillType { get; set; }

        public int priority { get; set; }

        public DateTime createdTime { get; set; }
    }
}
