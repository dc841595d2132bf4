/*
 * Holds one enemy reward: an object type and id, a count, an isNew flag and a treasure rarity.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class EnemyRewardRecord : RecordBase
    {
        public int objectType { get; set; }

        public int objectId { get; set; }

        public int num { get; set; }

        public bool isNew { get; set; }

        public int treasureRarity { get; set; }
    }
}
