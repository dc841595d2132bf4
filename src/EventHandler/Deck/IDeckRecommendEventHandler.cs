/*
 * Parameterless callback for deck recommendation.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface IDeckRecommendEventHandler : IEventSystemHandler
    {
        void OnRecommend();
    }
}
