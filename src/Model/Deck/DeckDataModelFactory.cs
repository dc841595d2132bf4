/*
 * Wraps a deck data record in a new DeckDataModel; the result is never null.
 */
using Alice.Data.Deck;
using Aries.Common;
using Alice.Model.Card;

namespace Alice.Model.Deck
{
    public class DeckDataModelFactory : AriesSingleton<DeckDataModelFactory>
    {
        public DeckDataModel Create(DeckDataRecord deckDataRecord)
        {
            return new DeckDataModel(deckDataRecord);
        }
    }
}
