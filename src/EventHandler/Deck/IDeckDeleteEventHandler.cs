/*
 * Receives the data id of the deck to delete.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckDeleteEventHandler : IEventSystemHandler
    {
        void OnDelete(int deckDataId);
    }
}
