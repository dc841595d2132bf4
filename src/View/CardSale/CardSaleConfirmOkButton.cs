/*
 * A confirm button that calls OnClickCardSaleConfirmOkButton on ICardSaleSellConfirmEventHandler
 * when it is clicked.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Alice.View.Card;
using Alice.Model.Card;
using Alice.Config;
using Alice.Model;
using Alice.View.Common;
using Alice.EventHandler.CardSale;

namespace Alice.View.CardSale
{
	public class CardSaleConfirmOkButton : BaseButton<ICardSaleSellConfirmEventHandler>
    {
		public override void Execute(ICardSaleSellConfirmEventHandler controller)
		{
			controller.OnClickCardSaleConfirmOkButton();
		}
    }
}
