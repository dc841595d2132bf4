/*
 * Button that, when run, passes its stored deck ID to IDeckEditEventHandler.OnEdit. If SetDeckId
 * was never called, the int default 0 is sent.
 */
using Alice.EventHandler.Deck;
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// デッキ編集ボタン.
    /// </summary>
    public class DeckEditButton : Common.BaseButton<IDeckEditEventHandler>
    {
        // デッキID.
        private int deckId;

        /// <inheritdoc/>
        public override void Execute(IDeckEditEventHandler controller)
        {
            // Sends whatever ID the last SetDeckId call stored.
            controller.OnEdit(deckId);
        }

        /// <summary>
        /// デッキID設定.
        /// </summary>
        /// <param name="deckId">デッキID.</param>
        public void SetDeckId(int deckId)
        {
            // Call this before the button is pressed; a later call replaces the ID.
            this.deckId = deckId;
        }
    }
}
