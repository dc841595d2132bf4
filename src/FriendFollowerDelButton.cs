/*
 * Button whose Execute hands its inspector-set popup name and current target id to the handler's
 * follower-delete call; setTargetId rebinds the id for each list row.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

public class FriendFollowerDelButton : BaseButton<IFriendFollowerDelEventHandler>
{

    [SerializeField]
    protected string pagePopupName;
    [SerializeField]
    protected int targetId;

    public override void Execute(IFriendFollowerDelEventHandler controller)
    {
        controller.OnFollowerDelete(pagePopupName,targetId);
    }
    public void setTargetId(int targetId){
        this.targetId = targetId;
    }
}
