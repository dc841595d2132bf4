/*
 * Receives the FriendUserList entry when the relationship release confirm popup button is clicked.
 */
using Alice.View.RelationShip;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IRelationShipReleaseConfirmPopupButtonEventHandler : IEventSystemHandler
    {
        void OnRelationShipReleaseConfirmPopupButtonClicked(FriendUserList friendUserList);
    }
}
