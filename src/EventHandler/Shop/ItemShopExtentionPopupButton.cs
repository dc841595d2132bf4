/*
 * On click, asks the shop extension handler to show the extension popup for the Type held by the
 * serialized parts view.
 */
using Alice.View.Shop;

namespace Alice.EventHandler.Shop
{
    public class ItemShopExtentionPopupButton : View.Common.BaseButton<IItemShopExtensionEventHandler>
    {
        [UnityEngine.SerializeField]
        private ItemShopExtensionPartsView view;

        public override void Execute(IItemShopExtensionEventHandler controller)
        {
            controller.OnShowItemShopTopExtentionPopup(view.Type);
        }
    }
}
