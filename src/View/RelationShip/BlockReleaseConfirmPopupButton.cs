/*
 * On click, passes the FriendUserList stored by SetData to the handler's
 * OnBlockReleaseConfirmPopupButtonClicked. Until SetData is called, that field is null.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UniRx;
using UnityEngine;

namespace Alice.View.RelationShip
{
    public class BlockReleaseConfirmPopupButton : BaseButton<IBlockReleaseConfirmPopupButtonEventHandler>
    {
        private FriendUserList friendUserList;

        public override void Execute(IBlockReleaseConfirmPopupButtonEventHandler controller)
        {
            controller.OnBlockReleaseConfirmPopupButtonClicked(friendUserList);
        }

        public void SetData(FriendUserList friendUserList)
        {
            this.friendUserList = friendUserList;
        }
    }
}
