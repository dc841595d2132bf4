/*
 * Button that, when run, passes its stored deck data ID to IDeckGvgSetEventHandler.OnSet. If
 * SetDeckId was never called, the int default 0 is sent.
 */
using Alice.EventHandler.Deck;
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// デッキセットボタン.
    /// </summary>
    public class DeckGvgSetButton : Common.BaseButton<IDeckGvgSetEventHandler>
    {
        // デッキID.
        private int deckDataId;

        /// <inheritdoc/>
        public override void Execute(IDeckGvgSetEventHandler controller)
        {
            // Sends whatever ID the last SetDeckId call stored.
            controller.OnSet(deckDataId);
        }

        /// <summary>
        /// デッキID設定.
        /// </summary>
        /// <param name="deckDataId">デッキID.</param>
        public void SetDeckId(int deckDataId)
        {
            // Call this before the button is pressed; a later call replaces the ID.
            this.deckDataId = deckDataId;
        }
    }
}
