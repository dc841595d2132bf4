/*
 * Loads the shop's product list for AGShop. GetProductList raises the shop's process counter, and
 * a successful reply hands the list to OnProductsPopulated once the counter drops to zero. A
 * failed reply passes the first error to the base failure handler.
 */
using UnityEngine;
using QuaviNex;
using Aries.Purchase;
using System.Linq;
using SELVARIA.Controller;
using AG.Net;

namespace ElraTo.Controller
{

	class AGPurchaseSequence : PurchaseGameLibSequence
	{
		private AGShop eventHandler;

		public AGPurchaseSequence(AGShop eventHandler)
		{
			this.eventHandler = eventHandler;
		}

		public void GetBalance()
		{
		}

		public void GetProductList()
		{
			eventHandler.OnProcessStart();
			getProductList();
		}

		private void getProductList()
		{
			AGShopApi.GetProductList(
				list => {
					eventHandler.OnProcessFinished(() => {
						eventHandler.OnProductsPopulated(list);
					});
				},
				res => {
					var r = res.FirstOrDefault();
					OnProcessFailure(r.code, r.reason, eventHandler.OnQueryProductListFailure);
				}
			);
		}
	}
}
