/*
 * Button that, when executed, passes its own GameObject to the handler's OnCoinShopButtonClick
 * callback.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    /// <summary>
    /// 「コインショップ」ボタン
    /// </summary>
    public class CoinShopButton : BaseButton<ICoinShopButtonEventHandler>
    {
        public override void Execute(ICoinShopButtonEventHandler controller)
        {
            controller.OnCoinShopButtonClick(gameObject);
        }
    }
}
