/*
 * Validation button in the detail dialog: when tapped, it hands the whole dialog view to the main
 * handler, which can read the chosen count and trade model from it.
 */
using UnityEngine;
using Alice.View.Common;
using UnityEngine.Events;
using Alice.EventHandler.MedalTrade;

namespace Alice.View.MedalTrade
{
	public class MedalTradeExchangeValidationButton : BaseButton<IMedalTradeMainEventHandler>
	{
		[SerializeField]
		MedalTradeDetailPopupView medalTradeDetailPopupView;

		public override void Execute(IMedalTradeMainEventHandler controller)
		{
			controller.OnMedalTradeExchangeValidationButtonClick(medalTradeDetailPopupView);
		}
	}
}
