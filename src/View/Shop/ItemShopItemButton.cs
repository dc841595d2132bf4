/*
 * Button for a single shop item that, when executed, passes its own GameObject to
 * OnItemShopItemButton.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    /// <summary>
    /// 「アイテム購入」アイテムボタン
    /// </summary>
    public class ItemShopItemButton : BaseButton<IItemShopItemButtonEventHandler>
    {
        public override void Execute(IItemShopItemButtonEventHandler controller)
        {
            controller.OnItemShopItemButton(gameObject);
        }
    }
}
