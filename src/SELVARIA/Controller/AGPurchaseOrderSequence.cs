/*
 * Starts a purchase for one shop item. OrderPropriety raises the shop's process counter and lowers
 * it again at once, so the confirmation for the product appears only when no other process is
 * still counted.
 */
using UnityEngine;
using AG.Net;
using Aries.Purchase;
using QuaviNex;
using RenvaNix.Core.Common;
using Alice.View.Common;

namespace SELVARIA.Controller
{
	public class AGPurchaseOrderSequence : PurchaseGameLibSequence
	{
		private AGShop eventHandler;

		public AGPurchaseOrderSequence(AGShop eventHandler)
		{
			this.eventHandler = eventHandler;
		}

		public void OrderPropriety(AGShopItemInfo product)
		{
			eventHandler.OnProcessStart();
			proprietyOrder(product);
		}

		private void proprietyOrder(AGShopItemInfo product)
		{
			eventHandler.OnProcessFinished(() =>
			{
				eventHandler.OnOrderPurchase(product);
			});
		}
	}
}
