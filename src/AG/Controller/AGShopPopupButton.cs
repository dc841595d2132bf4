/*
 * Button that, when executed, hands the product from its serialized crystal part view to the
 * AGShop controller's OnClickProduct.
 */
using Alice.View.Common;
using SELVARIA.Controller;

namespace AG.Controller
{
    public class AGShopPopupButton : BaseButton<AGShop>
    {
        [UnityEngine.SerializeField]
        private AGShopCrystalPartView view;
        public override void Execute(AGShop controller)
        {
            controller.OnClickProduct(view.GetProduct());
        }
    }
}
