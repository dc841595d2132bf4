/*
 * Receives the FriendUserList entry when the block release confirm button is clicked.
 */
using Alice.View.RelationShip;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IBlockReleaseConfirmPopupButtonEventHandler : IEventSystemHandler
    {
        void OnBlockReleaseConfirmPopupButtonClicked(FriendUserList friendUserList);
    }
}
