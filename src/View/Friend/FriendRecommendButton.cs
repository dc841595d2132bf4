/*
 * Relays a click on the friend recommend button: Execute calls the given handler's
 * OnFriendRecommendButtonClicked with no arguments.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;

namespace Alice.View.Friend
{
    public class FriendRecommendButton : BaseButton<IFriendRecommendButtonEventHandler>
    {
        public override void Execute(IFriendRecommendButtonEventHandler controller)
        {
            controller.OnFriendRecommendButtonClicked();
        }
    }
}
