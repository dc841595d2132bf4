/*
 * Holds one deck data record, stored by the constructor as given; the class adds no logic of its
 * own.
 */
using Alice.Data.Deck;
using Alice.Model.Card;
using Alice.Data.Mst;
using Alice.Model.Skill;

namespace Alice.Model.Deck
{
    public class DeckDataModel
    {
        public DeckDataRecord deckDataRecord;

        public DeckDataModel(DeckDataRecord deckDataRecord)
        {
            this.deckDataRecord = deckDataRecord;
        }
    }
}
