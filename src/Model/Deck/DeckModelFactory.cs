/*
 * Wraps a deck data record in a new DeckModel with no character attached and every Diff value at
 * 0.
 */
using Alice.Data.Card;
using Alice.Model.Card;
using Aries.Common;
using Alice.Data.User;
using Alice.Model.Skill;

namespace Alice.Model.Deck
{
    public class DeckModelFactory : AriesSingleton<DeckModelFactory>
    {
        public DeckModel Create(Data.Deck.DeckDataRecord deckMstRecord)
        {
            return new DeckModel(deckMstRecord);
        }
    }
}
