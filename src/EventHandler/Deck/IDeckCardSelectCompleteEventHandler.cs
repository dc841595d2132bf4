/*
 * Receives the card data id chosen when deck card selection completes.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckCardSelectCompleteEventHandler : IEventSystemHandler
    {
        void OnSelectComplete(int cardDataId);
    }
}
