/*
 * On click, passes the FriendPassInputPopupParts assigned in the inspector to the handler's
 * OnFriendPassRegistDialogOkButton, together with the click.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendPassDialogInputOkButton : BaseButton<IFriendPassRegistDialogOkButtonEventHandler>
    {
        [SerializeField]
        private FriendPassInputPopupParts friendPassInputPopupParts = default;

        public override void Execute(IFriendPassRegistDialogOkButtonEventHandler controller)
        {
            controller.OnFriendPassRegistDialogOkButton(friendPassInputPopupParts);
        }
    }
}
