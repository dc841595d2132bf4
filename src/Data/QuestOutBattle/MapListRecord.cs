/*
 * Holds a quest map id with an isView flag.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class MapListRecord : RecordBase
    {
        public int questMapMstId { get; set; }

        public bool isView { get; set; }
    }
}
