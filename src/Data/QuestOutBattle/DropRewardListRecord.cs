/*
 * Holds one dropped item: an object type and id, a count and a rarity.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class DropRewardListRecord : RecordBase
    {
        public int objectType { get; set; }

        public int objectId { get; set; }

        public int num { get; set; }

        public int rarity { get; set; }
    }
}
