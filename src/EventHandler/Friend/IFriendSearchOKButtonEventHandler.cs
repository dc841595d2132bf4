/*
 * Receives the FriendIdSearchPopupParts when the friend search OK button is clicked.
 */
using Alice.View.Friend;
using UniRx;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendSearchOKButtonEventHandler : IEventSystemHandler
    {
        void OnSearchFriend(FriendIdSearchPopupParts friendIdSearchPopupParts);
    }
}
