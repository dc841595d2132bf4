/*
 * Button that, when executed, tells the item shop top handler to move to the shop kind read from
 * its linked button view, so that view's ExtensionType decides where the press leads.
 */
using UnityEngine;
using Alice.EventHandler;
using Alice.View.Common;

namespace Alice.EventHandler.Shop
{
    // アイテムショップ上部でのボタン制御Class
    public class ItemShopTransitionButton : BaseButton<IItemShopTopEventHandler>
    {
        [SerializeField]
        private Alice.View.Shop.ItemShopTopButtonView view;

        public override void Execute(IItemShopTopEventHandler controller)
        {
            controller.OnTransitionItemShop(view.ExtensionType);            
        }
    }    
}
