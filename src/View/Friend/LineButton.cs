/*
 * Forwards a press of this button to its event handler's LINE callback, with no arguments.
 */
using UnityEngine;
using Alice.EventHandler.Friend;
using Alice.View.Common;

namespace Alice.View.Friend
{
    /// <summary>
    /// LINEボタン
    /// </summary>
    public class LineButton : BaseButton<ILineButtonEventHandler>
    {
        public override void Execute(ILineButtonEventHandler controller)
        {
            controller.OnLineButtonClicked();
        }

    }
}
