/*
 * Holds before and after pairs for a rank up: level, deck card count, deck cost, and card counts
 * of the weapon, protector and nightmare sub decks. Unlike the other records here, it has no base
 * class.
 */
namespace Alice.Data.QuestOutBattle
{
    public class QuestRankupResultDataRecord
    {
        public int beforeLevel { get; set; }

        public int afterLevel { get; set; }

        public int beforeDeckCardNum { get; set; }

        public int afterDeckCardNum { get; set; }

        public int beforeDeckCost { get; set; }

        public int afterDeckCost { get; set; }

        public int beforeWeaponSubDeckCardNum { get; set; }

        public int afterWeaponSubDeckCardNum { get; set; }

        public int beforeProtectorSubDeckCardNum { get; set; }

        public int afterProtectorSubDeckCardNum { get; set; }

        public int beforeNightmareSubDeckCardNum { get; set; }

        public int afterNightmareSubDeckCardNum { get; set; }
    }
}
