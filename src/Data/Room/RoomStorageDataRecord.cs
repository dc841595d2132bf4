/*
 * Stores how many of one room item a user holds in storage, as num, keyed by roomStorageDataId.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Room
{
    public class RoomStorageDataRecord : RecordBase
    {
        [PrimaryKey]
        public int roomStorageDataId { get; set; }
        public int userId { get; set; }
        public int roomItemMstId { get; set; }
        public int num { get; set; }
        public DateTime updatedTime { get; set; }
        public DateTime createdTime { get; set; }
    }
}
