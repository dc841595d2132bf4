/*
 * Button whose Execute forwards a pickup return click to the gacha event handler.
 */
using Alice.EventHandler.Gacha;
using Alice.View.Common;

namespace Alice.View.Gacha
{
	public class GachaPickupReturnButton : BaseButton<IGachaEventHandler>
	{
		public override void Execute(IGachaEventHandler controller)
		{
            controller.OnGachaPickupReturnButtonClick();
		}
	}
}
