/*
 * Passes the configured popup to the shop handler's parental-consent OK callback.
 */
using Alice.View.Common;
using Alice.EventHandler.Shop;
using UnityEngine;

namespace Alice.View.Shop
{
    public class ItemShopAgeParentPopUpOkButton : BaseButton<IItemShopCrystalEventHandler>
    {
        [SerializeField]
        private PopupView popupView = null;

        public override void Execute(IItemShopCrystalEventHandler controller)
        {
            controller.OnParentalConsentOkButton(popupView);
        }
    }
}
