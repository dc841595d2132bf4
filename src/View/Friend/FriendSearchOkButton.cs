/*
 * On click, passes the FriendIdSearchPopupParts assigned in the inspector to the handler's
 * OnSearchFriend.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendSearchOkButton : BaseButton<IFriendSearchOKButtonEventHandler>
    {
        [SerializeField]
        private FriendIdSearchPopupParts friendIdSearchPopupParts = default;

        public override void Execute(IFriendSearchOKButtonEventHandler controller)
        {
            controller.OnSearchFriend(friendIdSearchPopupParts);
        }
    }
}
