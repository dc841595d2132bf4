/*
 * Confirm button that, when executed, hands its own GameObject to OnShopDialogOkButton.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
	/// <summary>
	/// ショップダイアログの「確定」ボタン
	/// </summary>
	public class ShopDialogOkButton : BaseButton<IShopDialogOkButtonEventHandler>
	{
		public override void Execute(IShopDialogOkButtonEventHandler controller)
		{
			controller.OnShopDialogOkButton(gameObject);
		}
	}
}
