/*
 * Passes the gacha series id, set beforehand through the write-only GachaSeriesId, to the
 * handler's rate-button click callback when the button executes.
 */
using Alice.View.Common;
using Alice.EventHandler.Gacha;

namespace Alice.View.Gacha
{
	public class GachaRateButton : BaseButton<IGachaEventHandler>
	{
        private int gachaSeriesId;
        public int GachaSeriesId { set { gachaSeriesId = value; } }

        public override void Execute(IGachaEventHandler controller)
		{
			controller.OnGachaRateButtonClick(gachaSeriesId);
		}
	}
}
