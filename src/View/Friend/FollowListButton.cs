/*
 * Relays a click on the follow list button: Execute calls the given handler's
 * OnFollowListButtonClicked with no arguments.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UniRx;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FollowListButton : BaseButton<IFollowListButtonEventHandler>
    {
        public override void Execute(IFollowListButtonEventHandler controller)
        {
            controller.OnFollowListButtonClicked();
        }
    }
}
