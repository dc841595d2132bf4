/*
 * Parameterless callback for copying a deck.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckCopyEventHandler : IEventSystemHandler
    {
        void OnCopy();
    }
}
