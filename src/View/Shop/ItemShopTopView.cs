/*
 * Plain holder for the item shop's two top buttons, crystal purchase and item purchase, exposed
 * read-only so callers can set their badges and counts.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Controller.Shop;

namespace Alice.View.Shop
{
    // アイテムショップトップの見た目Class
    public class ItemShopTopView : MonoBehaviour
    {
        [SerializeField]
        private ItemShopTopButtonView crystalBuyButton; // 魔鉱石購入ボタン
        [SerializeField]
        private ItemShopTopButtonView itemBuyButton; // アイテム購入ボタン

        public ItemShopTopButtonView CrystalBuyButton  { get { return this.crystalBuyButton; }}
        public ItemShopTopButtonView ItemBuyButton  { get { return this.itemBuyButton; }}
    }
}
