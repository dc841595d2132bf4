/*
 * Pickup button: when tapped, it passes the card master ID exposed by the linked pickup view to
 * the main handler's pickup-detail click callback.
 */
using UnityEngine;
using Alice.View.Common;
using UnityEngine.Events;
using Alice.EventHandler.MedalTrade;

namespace Alice.View.MedalTrade
{
	public class MedalTradeExchangePickupDetailPopupButton : BaseButton<IMedalTradeMainEventHandler>
	{
		[SerializeField] MedalTradePickupView medalTradePickupView = null;

		public override void Execute(IMedalTradeMainEventHandler controller)
		{
            controller.OnMedalTradeExchangePickupDetailPopupButtonClick(
                medalTradePickupView.CardMstId
            );
		}
	}
}
