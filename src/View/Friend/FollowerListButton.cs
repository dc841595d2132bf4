/*
 * Relays a click on the follower list button: Execute calls the given handler's
 * OnFollowerListButtonClicked with no arguments.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UniRx;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FollowerListButton : BaseButton<IFollowerListButtonEventHandler>
    {
        public override void Execute(IFollowerListButtonEventHandler controller)
        {
            controller.OnFollowerListButtonClicked();
        }
    }
}
