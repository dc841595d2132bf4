/*
 * Button that, when executed, hands its own GameObject to OnExpandRoomButtonClick.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
	/// <summary>
	/// 「ルーム拡張」ボタン
	/// </summary>
	public class ExpandRoomButton : BaseButton<IExpandRoomButtonEventHandler>
	{
		public override void Execute(IExpandRoomButtonEventHandler controller)
		{
			controller.OnExpandRoomButtonClick(gameObject);
		}
	}
}
