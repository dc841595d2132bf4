/*
 * Receives the id of the deck to edit.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckEditEventHandler : IEventSystemHandler
    {
        void OnEdit(int deckId);
    }
}
