/*
 * Button that, when executed, passes its own GameObject to the handler's OnExpandCardButtonClick
 * callback.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    /// <summary>
    /// 「獲得枚数アップ」ボタン
    /// </summary>
    public class ExpandCardButton : BaseButton<IExpandCardButtonEventHandler>
    {
        public override void Execute(IExpandCardButtonEventHandler controller)
        {
            controller.OnExpandCardButtonClick(gameObject);
        }
    }
}
