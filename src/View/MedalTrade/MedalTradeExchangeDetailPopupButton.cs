/*
 * Exchange button on a card: when tapped, it passes the card's trade master ID and the sprite of
 * its object icon to the main handler's detail-popup click callback.
 */
using UnityEngine;
using Alice.View.Common;
using UnityEngine.Events;
using Alice.EventHandler.MedalTrade;

namespace Alice.View.MedalTrade
{
	public class MedalTradeExchangeDetailPopupButton : BaseButton<IMedalTradeMainEventHandler>
	{
		[SerializeField] MedalExchangePartView medalExchangePartView = null;

		public override void Execute(IMedalTradeMainEventHandler controller)
		{
			controller.OnMedalTradeExchangeDetailPopupButtonClick(
				medalExchangePartView.MedalTradeMstId,
				medalExchangePartView.ObjectPartView.GetImageSprite()
			);
		}
	}
}
