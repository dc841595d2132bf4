/*
 * Stores one room of a user, keyed by roomDataId, with its room number and creation and update
 * times.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Room
{
    public class RoomDataRecord : RecordBase
    {
        [PrimaryKey]
        public int roomDataId { get; set; }
        public int userId { get; set; }
        public int roomNum { get; set; }
        public DateTime updatedTime { get; set; }
        public DateTime createdTime { get; set; }
    }
}
