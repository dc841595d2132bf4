/*
 * Receives the deck data id to set for GVG.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckGvgSetEventHandler : IEventSystemHandler
    {
        void OnSet(int deckDataId);
    }
}
