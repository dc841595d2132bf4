/*
 * A recommend button that calls OnClickCardSaleRecommend on ICardSaleRecommendEventHandler when it
 * is clicked.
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
using Alice.Model.Collection;
using Alice.EventHandler.CardSale;

namespace Alice.View.CardSale
{
	public class CardSaleRecommentButton : BaseButton<ICardSaleRecommendEventHandler>
    {
        public override void Execute(ICardSaleRecommendEventHandler controller)
		{
			controller.OnClickCardSaleRecommend();
		}
    }
}
