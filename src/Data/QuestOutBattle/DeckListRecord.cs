/*
 * Summarises one deck: its id and name, an int isGvg flag, card counts for fire, water and wind,
 * and the total cost, attack and defence.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class DeckListRecord : RecordBase
    {
        public int deckDataId { get; set; }

        public string deckName { get; set; }

        public int isGvg { get; set; }

        public int deckCardNum { get; set; }

        public int fireCardNum { get; set; }

        public int waterCardNum { get; set; }

        public int windCardNum { get; set; }

        public int totalDeckCost { get; set; }

        public int totalAttack { get; set; }

        public int totalDefence { get; set; }
    }
}
