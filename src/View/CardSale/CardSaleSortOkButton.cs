/*
 * The sort popup's OK button. It reads the chosen CardListExtensionModel from the CardMerge
 * CardSortingPopupParts, stores it in the shared CardListExtensionModelRepository, and then passes
 * it to ICardSortEventHandler.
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
using Aries.Common;
using Alice.EventHandler.Card;
using Alice.View.CardMerge;

namespace Alice.View.CardSale
{
	public class CardSaleSortOkButton : BaseButton<ICardSortEventHandler>
    {
		[SerializeField]
		private Alice.View.CardMerge.CardSortingPopupParts cardSortingPopupParts;

		public override void Execute (ICardSortEventHandler controller)
		{
			var extensionModel = cardSortingPopupParts.GetCardListExtensionModel();

			// The repository is updated before the controller runs, so any code in the handler
			// that reads the repository sees the new settings.
			AriesSingleton<CardListExtensionModelRepository>.Instance.SetCardListExtensionModel(extensionModel);

			controller.OnCardSortOkButtonClicked(extensionModel);
		}
    }
}
