/*
 * Counts purchases of one shop item by a user under a dailyKey string, keyed by
 * itemShopCountDataId; nothing here stops the same user and item from having several rows with
 * different dailyKey values.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Shop
{
    public class ItemShopCountDataRecord : RecordBase
    {
        [PrimaryKey]
        public int itemShopCountDataId { get; set; }
        public int userId { get; set; }
        public int itemShopMstId { get; set; }
        public string dailyKey { get; set; }
        public int purchaseCount { get; set; }
        public DateTime createdTime { get; set; }
        public DateTime updatedTime { get; set; }
    }
}
