/*
 * A button that passes its Inspector-set viewFlg to the handler's OnChangeView, so each button
 * instance stands for one fixed view choice.
 */
using RenvaNix.Core.Common;
using UnityEngine;
using Alice.EventHandler.Friend;
using Alice.View.Common;

namespace Alice.View.Friend
{
    public class FriendViewChangeButton : BaseButton<IFriendViewChangeEventHandler> 
	{
        [SerializeField]
        private bool viewFlg;

        public override void Execute (IFriendViewChangeEventHandler controller)
        {
            controller.OnChangeView (viewFlg);
        }
    }
}
