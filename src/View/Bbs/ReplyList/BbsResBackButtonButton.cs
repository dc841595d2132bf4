/*
 * Button that calls the handler's OnResBackButton with no arguments when BaseButton executes it.
 */
using Alice.Controller.Bbs;
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Bbs.ReplyList
{
    public class BbsResBackButtonButton : BaseButton<IBbsResBackButtonEventHandler>
    {
        public override void Execute(IBbsResBackButtonEventHandler controller)
        {
            controller.OnResBackButton();
        }
    }
}
