/*
 * Card click callback; cardDataId defaults to 0 and view to null.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    public interface ICardViewClickEventHandler : IEventSystemHandler
    {
        void OnClickCard(int cardMstId, int cardDataId = 0, UnityEngine.GameObject view = null);
    }
}
