/*
 * Button whose Execute forwards its inspector-set popup name and target id to the recommend
 * handler's follow popup call; setTargetId rebinds the id at runtime.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendFollowButton : BaseButton<IFriendRecommendEventHandler>
    {

        [SerializeField]
        protected string pagePopupName;
        [SerializeField]
        protected int targetId;

        public override void Execute(IFriendRecommendEventHandler controller)
        {
            controller.OnFollowFriendPopUp(pagePopupName,targetId);
        }
        public void setTargetId(int targetId){
            this.targetId = targetId;
        }
    }
}
