/*
 * Button that, when executed, passes its own GameObject to the handler's OnItemShopButtonClick
 * callback.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    /// <summary>
    /// 「アイテム購入」ボタン
    /// </summary>
    public class ItemShopButton : BaseButton<IItemShopButtonEventHandler>
    {
        public override void Execute(IItemShopButtonEventHandler controller)
        {
            controller.OnItemShopButtonClick(gameObject);
        }
    }
}
