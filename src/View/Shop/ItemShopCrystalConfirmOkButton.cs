/*
 * Confirmation OK button that forwards its serialized popup view to the crystal handler, so the
 * handler receives the popup being confirmed.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Shop
{
    public class ItemShopCrystalConfirmOkButton : BaseButton<IItemShopCrystalEventHandler>
    {
        [SerializeField]
        PopupView popupView;

        public override void Execute(IItemShopCrystalEventHandler controller)
        {
            controller.OnPurchaseConfirmOkButton(popupView);
        }
    }
}
