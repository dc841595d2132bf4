/*
 * Parameterless callback for setting the deck.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckSetEventHandler : IEventSystemHandler
    {
        void OnSet();
    }
}
