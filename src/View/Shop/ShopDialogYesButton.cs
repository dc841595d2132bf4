/*
 * Yes button that, when executed, hands its own GameObject to OnShopDialogYesButton.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
	/// <summary>
	/// ショップダイアログの「はい」ボタン
	/// </summary>
	public class ShopDialogYesButton : BaseButton<IShopDialogYesButtonEventHandler>
	{
		public override void Execute(IShopDialogYesButtonEventHandler controller)
		{
			controller.OnShopDialogYesButton(gameObject);
		}
	}
}
