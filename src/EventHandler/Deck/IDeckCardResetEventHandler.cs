/*
 * Parameterless callback for resetting deck cards.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckCardResetEventHandler : IEventSystemHandler
    {
        void OnReset();
    }
}
