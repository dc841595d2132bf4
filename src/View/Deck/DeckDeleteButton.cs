/*
 * A button that sends a delete request for the deck id it holds. SetDeckId must be called before
 * Execute, or the default id 0 is sent.
 */
using Alice.EventHandler.Deck;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Deck
{
    public class DeckDeleteButton : BaseButton<IDeckDeleteEventHandler>
    {
        private int deckDataId;

        public DeckDeleteButton()
        {
        }

        public override void Execute(IDeckDeleteEventHandler controller)
        {
            controller.OnDelete(deckDataId);
        }

        public void SetDeckId(int deckDataId)
        {
            this.deckDataId = deckDataId;
        }
    }
}
