/*
 * Card press callback; cardDataId defaults to 0 and view to null.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    public interface ICardViewPressEventHandler : IEventSystemHandler
    {
        void OnPressCard(int cardMstId, int cardDataId = 0, UnityEngine.GameObject view = null);
    }
}
