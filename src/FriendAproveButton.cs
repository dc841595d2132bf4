/*
 * Button whose Execute passes its inspector-set popup name and current target id to the handler's
 * approve call; setTargetId rebinds the id for each row.
 */
using UnityEngine;
using Alice.EventHandler.Friend;
using Alice.View.Common;

public class FriendAproveButton : BaseButton<IFriendAproveEventHandler>
{

    [SerializeField]
    protected string pagePopupName;
    [SerializeField]
    protected int targetId;

    public override void Execute(IFriendAproveEventHandler controller)
    {
        controller.OnAproveFriend(pagePopupName,targetId);
    }
    public void setTargetId(int targetId){
        this.targetId = targetId;
    }
}
