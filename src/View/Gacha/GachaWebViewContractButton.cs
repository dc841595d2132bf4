/*
 * Forwards execution to the handler's gacha contract button click callback, with no data.
 */
using UnityEngine;
using UnityEngine.UI;

using Alice.View.Common;
using Alice.EventHandler.Gacha;

namespace Alice.View.Gacha
{
	public class GachaWebViewContractButton : BaseButton<IGachaEventHandler>
	{
		public override void Execute(IGachaEventHandler controller)
		{
			controller.OnGachaContractButtonClick();
		}
	}
}
