/*
 * Holds the storage limit, the amount added and a coin figure.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Room
{
    public class ExpandStorageRecord : RecordBase
    {
        public int maxStorageNum { get; set; }
        public int addStorageNum { get; set; }
        public int coin { get; set; }
    }
}
