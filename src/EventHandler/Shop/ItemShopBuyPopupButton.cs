/*
 * Button handler that, on execute, passes the linked shop part view's icon sprite, master id and
 * number-limit string to the controller to open the buy popup.
 */
using Alice.View.Common;
using Alice.View.Shop;
using UnityEngine;

namespace Alice.EventHandler.Shop
{
    public class ItemShopBuyPopupButton : BaseButton<IItemShopMainEventHandler>
    {
        [SerializeField]
        private ItemShopPartView view;

        public override void Execute(IItemShopMainEventHandler controller)
        {
            controller.OnShowItemShopMainBuyPopup(view.ItemShopIconImageSprite, view.ItemShopMstId, view.itemShopNumberLimitStr);
        }
    }
}
