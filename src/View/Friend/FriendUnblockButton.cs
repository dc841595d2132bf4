/*
 * A button that, when Execute is given an unblock event handler, asks it to open the popup named
 * by pagePopupName for the user whose id is in targetId.
 */
using RenvaNix.Core.Common;
using UnityEngine;
using Alice.EventHandler.Friend;
using Alice.View.Common;

namespace Alice.View.Friend
{
    /// <summary>
    /// ブロック解除ボタン
    /// </summary>
    public class FriendUnblockButton : Alice.View.Common.BaseButton<IFriendUnblockEventHandler> 
	{
        [SerializeField]
        protected string pagePopupName;

        [SerializeField]
        protected int targetId;

        public override void Execute(IFriendUnblockEventHandler controller)
        {
            controller.OnUnblockPopUp(pagePopupName, targetId);
        }

        /// <summary>
        /// Overwrites the id assigned in the Inspector; Execute always sends whatever value was set
        /// last.
        /// </summary>
        public void setTargetId(int targetId){
            this.targetId = targetId;
        }
    }
}
