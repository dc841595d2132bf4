/*
 * Receives the FriendPassInputPopupParts when the friend pass registration dialog OK button is
 * clicked.
 */
using Alice.View.Friend;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendPassRegistDialogOkButtonEventHandler : IEventSystemHandler
    {
        void OnFriendPassRegistDialogOkButton(FriendPassInputPopupParts friendPassInputPopupParts);
    }
}
