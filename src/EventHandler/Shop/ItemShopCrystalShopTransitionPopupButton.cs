/*
 * Button that, on execute, tells the item shop main handler to show the crystal purchase popup,
 * passing no data.
 */
using Alice.View.Common;

namespace Alice.EventHandler.Shop
{
    public class ItemShopCrystalShopTransitionPopupButton : BaseButton<IItemShopMainEventHandler>
    {
        /// <summary>
        /// Execute the specified controller.
        /// </summary>
        public override void Execute(IItemShopMainEventHandler controller)
        {
            controller.OnShowCrystalBuyPopup();
        }
    }
}
