/*
 * Deck detail callbacks: switch the detail type tab, reset the cards or the name, change the
 * character, and recommend cards for the main or sub deck by CardAttribute.
 */
using Alice.Model.Card;
using Alice.Model.Deck;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckDetailEventHandler : IEventSystemHandler
    {
        void OnChangeTypeTab(DeckDetailModel.Type deckDetailModelType);
        void OnResetDeckCard();
        void OnResetDeckName();
        void OnChangeCharacter();
        void OnRecommendDeckCard(bool isSubDeck, CardAttribute cardAttribute);
    }
}
