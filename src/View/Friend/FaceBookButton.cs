/*
 * Relays a click on the Facebook button: Execute calls the given handler's OnFacebookButtonClicked
 * with no arguments.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UniRx;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FaceBookButton : BaseButton<IFacebookButtonEventHandler>
    {
        public override void Execute(IFacebookButtonEventHandler controller)
        {
            controller.OnFacebookButtonClicked();
        }
    }
}
