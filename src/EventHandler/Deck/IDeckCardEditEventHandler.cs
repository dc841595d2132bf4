/*
 * Parameterless callback for editing a deck card.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckCardEditEventHandler : IEventSystemHandler
    {
        void OnEdit();
    }
}
