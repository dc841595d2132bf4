/*
 * Carries a FriendUserList row to the delete-confirm handler. FriendUserList.SetData registers the
 * row, and Execute passes that row to the handler, so the handler knows which user to act on.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Friend;

namespace Alice.View.RelationShip
{
    /// <summary>
    /// フレンド：削除確認ボタン
    /// </summary>
	public class RelationShipDeleteConfirmPopupButton : BaseButton<IRelationShipDeleteConfirmPopupButtonEventHandler>
	{
        /// <summary>
        /// Null until SetData runs, in which case Execute passes null to the handler.
        /// </summary>
        private FriendUserList friendUserList = null;

        /// <summary>
        /// ボタンが押下された時のイベント
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IRelationShipDeleteConfirmPopupButtonEventHandler controller)
		{
            controller.OnRelationShipDeleteConfirmPopupButtonClicked(this.friendUserList);
		}

        /// <summary>
        /// FriendUserListをリストへ渡す
        /// </summary>
        /// <param name="friendUserList"></param>
        public void SetData(FriendUserList friendUserList)
        {
            // Called from FriendUserList.SetData with the row that owns this button.
            this.friendUserList = friendUserList;
        }

    }
}
