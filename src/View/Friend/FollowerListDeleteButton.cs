/*
 * Relays a click on the follower list delete button: Execute calls the given handler's
 * OnFollowerListDeleteButtonClicked with no arguments.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UniRx;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FollowerListDeleteButton : BaseButton<IFollowerListDeleteButtonEventHandler>
    {
        public override void Execute(IFollowerListDeleteButtonEventHandler controller)
        {
            controller.OnFollowerListDeleteButtonClicked();
        }
    }
}
