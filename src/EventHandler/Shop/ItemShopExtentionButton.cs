/*
 * Forwards a click to the shop extension handler, passing the serialized popup view's Type and its
 * SetConfirmation method as the callback.
 */
using Alice.View.Shop;

namespace Alice.EventHandler.Shop
{
    public class ItemShopExtentionButton : View.Common.BaseButton<IItemShopExtensionEventHandler>
    {
        [UnityEngine.SerializeField]
        private ItemShopTopExtensionPopupView view;

        public override void Execute(IItemShopExtensionEventHandler controller)
        {
            controller.OnItemShopTopExtentionButtonClick(view.Type, view.SetConfirmation);
        }
    }
}
