/*
 * On click, calls the handler's OnFriendPassRegist with the popup name set in the inspector; this
 * button has no runtime setter for that name.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendPassRegistButton : BaseButton<IFriendPassRegistEventHandler>
    {
        [SerializeField]
        protected string pagePopUpName = default;

        public override void Execute(IFriendPassRegistEventHandler controller)
        {
            controller.OnFriendPassRegist(pagePopUpName);
        }
    }
}
