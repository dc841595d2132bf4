/*
 * Stores one item placed in a room, keyed by roomItemDataId and tied to its room through
 * roomDataId. objectType and objectId together pick what is placed, positionX and positionY give
 * its spot, and isDeleted flags the row as deleted.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Room
{
    public class RoomItemDataRecord : RecordBase
    {
        [PrimaryKey]
        public int roomItemDataId { get; set; }
        public int userId { get; set; }
        public int roomDataId { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int keyRoomItemDataId { get; set; }
        public int positionX { get; set; }
        public int positionY { get; set; }
        public bool isDeleted { get; set; }
        public DateTime updatedTime { get; set; }
        public DateTime createdTime { get; set; }
    }
}
