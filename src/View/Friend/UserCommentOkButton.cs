/*
 * Passes the comment edit popup wired in the inspector to the profile handler's
 * OnUserCommentOkButtonClicked, so the handler receives that popup when this button executes.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;
using Alice.View.Profile;
using UnityEngine;

namespace Alice.View.Friend
{
    public class UserCommentOkButton : BaseButton<IProfileEventHandler>
    {
        [SerializeField]
        private UserCommentEditPopupParts userCommentEditPopupParts;

        public override void Execute(IProfileEventHandler controller)
        {
            controller.OnUserCommentOkButtonClicked(this.userCommentEditPopupParts);
        }
    }
}
