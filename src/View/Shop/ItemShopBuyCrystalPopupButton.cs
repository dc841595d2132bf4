/*
 * Button that reads the product currently bound to its crystal part view and passes it to the
 * crystal handler's product click callback.
 */
using Alice.EventHandler.Shop;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Shop
{
    public class ItemShopBuyCrystalPopupButton : BaseButton<IItemShopCrystalEventHandler>
    {
        [SerializeField]
        ItemShopCrystalPartView view;

        public override void Execute(IItemShopCrystalEventHandler controller)
        {
            controller.OnClickProduct(view.GetProduct());
        }
    }
}
