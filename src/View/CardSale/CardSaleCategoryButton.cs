/*
 * A category tab click that sends the CollectionObjectType held by the linked CardSaleCategoryView
 * to ICardSaleCategoryTabEventHandler.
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
	public class CardSaleCategoryButton : BaseButton<ICardSaleCategoryTabEventHandler>
    {
		[SerializeField]
		private CardSaleCategoryView cardSaleCategoryView;
		public override void Execute(ICardSaleCategoryTabEventHandler controller)
		{
			// The second argument is always false from this button.
			controller.OnClickCategoryTab(cardSaleCategoryView.getOjectType(), false);
		}
    }
}
