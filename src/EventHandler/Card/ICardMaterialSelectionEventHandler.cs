/*
 * Reset and recommend callbacks for card material selection.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    public interface ICardMaterialSelectionEventHandler : IEventSystemHandler
    {
        void OnReset();

        void OnRecommend();
    }
}
