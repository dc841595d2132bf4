/*
 * Receives the FriendUserList entry when the relationship delete confirm popup button is clicked.
 */
using Alice.View.RelationShip;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IRelationShipDeleteConfirmPopupButtonEventHandler : IEventSystemHandler
    {
        void OnRelationShipDeleteConfirmPopupButtonClicked(FriendUserList friendUserList);
    }
}
