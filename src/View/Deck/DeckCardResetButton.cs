/*
 * A button whose Execute forwards a reset-deck-cards request to the deck detail handler.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Deck;

namespace Alice.View.Deck
{
    public class DeckCardResetButton : BaseButton<IDeckDetailEventHandler>
    {
        public DeckCardResetButton()
        {
        }

        public override void Execute(IDeckDetailEventHandler controller)
        {
            controller.OnResetDeckCard();
        }
    }
}
