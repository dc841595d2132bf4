/*
 * Button whose Execute forwards a shop button click to the gacha event handler.
 */
using Alice.EventHandler.Gacha;
using Alice.View.Common;

namespace Alice.View.Gacha
{
	public class GachaShopTransitionButton : BaseButton<IGachaEventHandler>
	{
		public override void Execute(IGachaEventHandler controller)
		{
            controller.OnGachaShopButtonClick();
		}
	}
}
