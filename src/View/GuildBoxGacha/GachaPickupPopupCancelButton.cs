/*
 * Forwards a press of the pickup popup's cancel button to the guild box gacha event handler's
 * cancel callback.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupPopupCancelButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaPopupCancelButtonClick();
        }
    }
}
