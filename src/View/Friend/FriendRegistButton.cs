/*
 * Button whose Execute forwards its inspector-set popup name and target id to the handler's regist
 * call; FriendFollowViewForList sets the id through setTargetId for each record.
 */
using Alice.View.Common;
using Alice.EventHandler.Friend;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendRegistButton : BaseButton<IFriendRegistEventHandler>
    {

        [SerializeField]
        protected string pagePopupName;
        [SerializeField]
        protected int targetId;

        public override void Execute(IFriendRegistEventHandler controller)
        {
            controller.OnRegistFriend(pagePopupName,targetId);
        }
        public void setTargetId(int targetId){
            this.targetId = targetId;
        }
    }
}
