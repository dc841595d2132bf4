/*
 * OK button on the purchase confirmation popup that passes its popup to
 * AGShop.OnPurchaseConfirmOkButton, which starts the order.
 */
using UnityEngine;
using SELVARIA.Controller;
using Alice.View.Common;

namespace SELVARIA.Controller
{
	class AGShopConfirmOkButton : BaseButton<AGShop>
	{	
		[SerializeField]
		private PopupView popupView;
		public override void Execute(AGShop controller)
		{
			controller.OnPurchaseConfirmOkButton(popupView);
		}
	}
}
