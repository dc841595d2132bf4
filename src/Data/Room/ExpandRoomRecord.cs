/*
 * Holds the room limit, the next room count and coin and money figures.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Room
{
    public class ExpandRoomRecord : RecordBase
    {
        public int maxRoomNum { get; set; }
        public int nextRoomNum { get; set; }
        public int coin { get; set; }
        public int money { get; set; }
    }
}
