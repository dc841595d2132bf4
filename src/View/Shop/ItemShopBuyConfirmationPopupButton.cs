/*
 * Button that hands its serialized buy popup view to the item shop main handler so the handler can
 * show the buy confirmation popup for that view.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Shop
{
    public class ItemShopBuyConfirmationPopupButton : BaseButton<IItemShopMainEventHandler>
    {
        [SerializeField]
        ItemShopMainBuyPopupView view;

        public override void Execute(IItemShopMainEventHandler controller)
        {
            controller.OnShowItemShopMainBuyConfirmationPopup(view);
        }
    }
}
