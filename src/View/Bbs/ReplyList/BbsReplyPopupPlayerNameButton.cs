/*
 * Button that stores a user id through SetUserId and passes it to OnPlayerName when BaseButton
 * executes it. The id stays 0 until it is set.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Bbs.ReplyList
{
    public class BbsReplyPopupPlayerNameButton : BaseButton<IBbsReplyPopupPlayerNameButtonEventHandler>
    {
        private int userId;

        public void SetUserId(int userId)
        {
            this.userId = userId;
        }
            
        public override void Execute(IBbsReplyPopupPlayerNameButtonEventHandler controller)
        {
            controller.OnPlayerName(userId);
        }
    }
}
