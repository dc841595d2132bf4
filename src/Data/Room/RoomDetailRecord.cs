/*
 * Holds the size and like state of one room, keyed by roomDataId like RoomDataRecord, so there is
 * at most one detail row per id.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Room
{
    public class RoomDetailRecord : RecordBase
    {
        [PrimaryKey]
        public int roomDataId { get; set; }
        public int roomSizeWidth { get; set; }
        public int roomSizeHeight { get; set; }
        public int todayLikedCount { get; set; }
        public bool isLiked { get; set; }
        public bool isRoomItemEmpty { get; set; }
    }
}
