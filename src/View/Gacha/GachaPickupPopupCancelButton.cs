/*
 * Button whose Execute forwards a cancel click on the pickup popup to the gacha event handler.
 */
using Alice.EventHandler.Gacha;
using Alice.View.Common;

namespace Alice.View.Gacha
{
    public class GachaPickupPopupCancelButton : BaseButton<IGachaEventHandler>
    {
        public override void Execute(IGachaEventHandler controller)
        {
            controller.OnGachaPickupPopupCancelButtonClick();
        }
    }
}
