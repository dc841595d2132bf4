/*
 * Receives the FriendUserList entry when the relationship register confirm popup button is
 * clicked.
 */
using Alice.View.RelationShip;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IRelationShipRegistConfirmPopupButtonEventHandler : IEventSystemHandler
    {
        void OnRelationShipRegistConfirmPopupButtonClicked(FriendUserList friendUserList);
    }
}
