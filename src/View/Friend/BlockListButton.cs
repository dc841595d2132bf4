/*
 * Relays a click on the block list button: Execute calls the given handler's
 * OnBlockListButtonClicked with no arguments.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UniRx;
using UnityEngine;

namespace Alice.View.Friend
{
    public class BlockListButton : BaseButton<IBlockListButtonEventHandler>
    {
        public override void Execute(IBlockListButtonEventHandler controller)
        {
            controller.OnBlockListButtonClicked();
        }
    }
}
