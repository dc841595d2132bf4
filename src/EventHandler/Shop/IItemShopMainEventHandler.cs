/*
 * Declares three shop popup calls: the item buy popup, the crystal purchase popup, and a buy
 * confirmation that receives the buy popup view itself. The buy popup takes the item icon, the
 * shop item master id and a purchase limit already formatted as a string.
 */
using Alice.View.Common;
using Alice.View.Shop;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Shop
{
    public interface IItemShopMainEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 商品詳細画面を表示する
        /// </summary>
        /// <param name="sprite">商品アイコン画像</param>
        /// <param name="itemShopMstId">商品ID</param>
        void OnShowItemShopMainBuyPopup(Sprite sprite, int itemShopMstId, string limitCountStr);

        /// <summary>
        /// クリスタル購入画面を表示する
        /// </summary>
        void OnShowCrystalBuyPopup();

        /// <summary>
        ///  購入確認画面(黒の◯◯しかない時に表示される画面)を表示する
        /// </summary>
        void OnShowItemShopMainBuyConfirmationPopup(ItemShopMainBuyPopupView popupView);
    }
}
