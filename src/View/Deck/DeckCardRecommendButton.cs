/*
 * A button that, when executed, asks the deck detail handler to recommend cards, passing its
 * inspector-set sub-deck flag and card attribute.
 */
using Alice.EventHandler.Deck;
using Alice.Model.Card;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Deck
{
    public class DeckCardRecommendButton : BaseButton<IDeckDetailEventHandler>
    {
        [SerializeField]
        private bool isSubDeck;

        [SerializeField]
        private CardAttribute attribute;

        public DeckCardRecommendButton()
        {
        }

        public override void Execute(IDeckDetailEventHandler controller)
        {
            controller.OnRecommendDeckCard(isSubDeck, attribute);
        }
    }
}
