/*
 * Wraps a deck detail record in a new DeckDetailModel without checking it; the result is never
 * null.
 */
using Alice.Data.Deck;
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Deck
{
    public class DeckDetailModelFactory : AriesSingleton<DeckDetailModelFactory>
    {
        public DeckDetailModel Create(DeckDetailDataRecord deckDetailDataRecord)
        {
            return new DeckDetailModel(deckDetailDataRecord);
        }
    }
}
