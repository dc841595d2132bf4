/*
 * Stores a user's room and storage limits and like count, keyed by roomUserDataId; userId is a
 * plain field, so the key alone does not limit a user to one row.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Room
{
    public class RoomUserDataRecord : RecordBase
    {
        [PrimaryKey]
        public int roomUserDataId { get; set; }
        public int userId { get; set; }
        public int maxRoomNum { get; set; }
        public int maxStorageNum { get; set; }
        public int likedCount { get; set; }
        public DateTime updatedTime { get; set; }
        public DateTime createdTime { get; set; }
    }
}
