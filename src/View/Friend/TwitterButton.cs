/*
 * Forwards a press of this button to its event handler's Twitter callback, with no arguments.
 */
using UnityEngine;
using Alice.EventHandler.Friend;
using Alice.View.Common;

namespace Alice.View.Friend
{
    /// <summary>
    /// Twitterボタン
    /// </summary>
    public class TwitterButton : BaseButton<ITwitterButtonEventHandler>
    {
        public override void Execute(ITwitterButtonEventHandler controller)
        {
            controller.OnTwitterButtonClicked();
        }

    }
}
