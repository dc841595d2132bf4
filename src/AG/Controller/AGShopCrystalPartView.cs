/*
 * Shows one crystal product card in the shop list. Initialize clears the card and keeps the
 * product, and SetCommonInformation then copies that product's name, description, price, purchase
 * limit, badges and time left into the UI. The list view calls Initialize, then
 * SetCommonInformation, then SetBadge on each new instance, so the product must be set before any
 * display method reads it. The time-left text comes from the server clock and is written as the
 * largest non-zero time unit.
 */
using UnityEngine;
using QuaviNex;
using Aries.Purchase;
using Aries.Http.Util;
using System;
using UnityEngine.UI;
using Alice.View.Shop;
using Alice.Model;
using Alice.AssetBundle.Common;
using RenvaNix.Core.Common;
using AG.Net;

namespace AG.Controller
{
    /// <summary>
    /// ショップアイテム表示
    /// </summary>
    public class AGShopCrystalPartView : MonoBehaviour
    {
        /// <summary>
        /// アイテム画像.
        /// </summary>
        [SerializeField] UnityEngine.UI.Image itemShopIconImage;
        /// <summary>
        /// アイテム名.
        /// </summary>
        [SerializeField] UnityEngine.UI.Text itemShopNameText;
        /// <summary>
        /// 金額.
        /// </summary>
        [SerializeField] UnityEngine.UI.Text itemShopPriceText;
        /// <summary>
        /// Comment.
        /// </summary>
        [SerializeField] UnityEngine.UI.Text itemShopDescriptionText;
        /// <summary>
        /// NEW表示時使用.
        /// </summary>
        [SerializeField] UnityEngine.GameObject itemShopNewBadgeImage;
        /// <summary>
        /// SALE(50%OFF) 表示時使用.
        /// </summary>
        [SerializeField] UnityEngine.GameObject itemShopSaleBadgeImage;
        /// <summary>
        /// Increase表示時使用.
        /// </summary>
        [SerializeField] UnityEngine.GameObject itemShopIncreaseBadgeImage;
        /// <summary>
        /// 残り期間の表示.
        /// </summary>
        [SerializeField] UnityEngine.UI.Text itemShopDayLimitText;
        /// <summary>
        /// 購入回数の表示.
        /// </summary>
        [SerializeField] GameObject itemShopNumberLimitObj;
        /// <summary>
        /// Filled from the item purchase-count format below, and shown through
        /// itemShopNumberLimitObj only when the product has a limit value.
        /// </summary>
        [SerializeField] Text itemShopNumberLimitText;
        /// <summary>
        /// 購入数.
        /// </summary>
        string itemShopNumberLimitStr = "※還能購買{0}次";

        /// <summary>
        /// 初回限定の表示.
        /// </summary>
        const string firstLimitStr = "初次限定";
        /// <summary>
        /// 期限切れ
        /// </summary>
        const string expiredStr = "已過期";

        const int CampaignNoLimit = 10;

        [SerializeField]
        GameObject BonusPartsObj;
        [SerializeField]
        Text BonusPartText;

        [SerializeField]
        ItemShopPartBonusTextView itemShopPartBonusTextView;

        [SerializeField]
        GameObject buyButtonObj;

        AGShopItemInfo product;
        /// <summary>
        /// Reads and writes the icon sprite directly. SetCommonInformation overwrites it with the
        /// crystal image, so a sprite set before that call does not stay.
        /// </summary>
        public Sprite ItemShopIconImageSprite { 
            get
            {
                return itemShopIconImage.sprite;
            }
            set
            {
                itemShopIconImage.sprite = value;
            }
        }

        /// <summary>
        /// Initialize the specified product.
        /// </summary>
        /// <param name="product">Product.</param>
        public void Initialize (AGShopItemInfo product)
        {
            // Clearing first means a reused card shows none of the previous product's text or
            // badges. Setting the product after the reset matters, because ResetProduct nulls it.
            ResetProduct ();
            this.product = product;
        }

        public AGShopItemInfo GetProduct ()
        {
            return this.product;
        }

        public void ResetProduct ()
        {
            // Clears the name, description, icon and limit text, and hides all three badges. The
            // price shows "-" until SetCommonInformation sets it. Text objects that setInformation
            // activated stay active.
            this.product = null;
            itemShopNameText.text = string.Empty;
            itemShopDescriptionText.text = string.Empty;
            this.itemShopIconImage.sprite = null;
            itemShopPriceText.text = "-";
            itemShopNumberLimitText.text = string.Empty;
            this.itemShopNewBadgeImage.SetActive (false);
            this.itemShopSaleBadgeImage.SetActive (false);
            this.itemShopIncreaseBadgeImage.SetActive (false);
        }

        /// <summary>
        /// Sets the common information.
        /// </summary>
        public void SetCommonInformation ()
        {
            // Every card gets the same crystal sprite, whatever the product is.
            itemShopIconImage.sprite = LocalImageAssetProvider.Instance.GetCrystalImage();
            
            // Uses the stored product without a null check, so Initialize must run first.
            setInformation (itemShopNameText.gameObject, itemShopNameText, product.name);
            setInformation (itemShopDescriptionText.gameObject, itemShopDescriptionText, product.description);

            setInformation (itemShopPriceText.gameObject, itemShopPriceText, product.getFormattedPrice ());

            // When limitValue is null or empty, the limit object is left as it is and no count
            // text is written.
            if (!String.IsNullOrEmpty (product.limitValue))
            {
                setInformation (itemShopNumberLimitObj, itemShopNumberLimitText, string.Format (itemShopNumberLimitStr, product.limitValue));
            }

            // The label value selects at most one of the New and Sale badges. The Increase badge
            // depends only on isFreeCoin, so it can appear next to either of them.
            itemShopNewBadgeImage.SetActive (product.isIconLabel == (int)IconLabelType.New);
            itemShopSaleBadgeImage.SetActive (product.isIconLabel == (int)IconLabelType.Sale);
            itemShopIncreaseBadgeImage.SetActive (product.isFreeCoin == (int)FreeCoinType.On);

            // timeLeft is a count of seconds added to the server time. For example, 90000 seconds
            // is about 25 hours from now, so the span's Days is 1 and the card shows the one-day
            // text.
            if (product.timeLeft > 0)
            {
                var limitime = double.Parse(product.timeLeft.ToString());
                var truncateDate = ServerTime.Now.AddSeconds(limitime);
                // Deadlines more than 365 days away write no time-left text, so such offers look
                // unlimited.
                if ((truncateDate - ServerTime.Now).Days <= 365)
                {
                    setInformation(itemShopDayLimitText.gameObject, itemShopDayLimitText,
                                   CreateDaysLeftText(truncateDate));
                }
            }
        }

        /// <summary>
        /// Sets the badge.
        /// </summary>
        /// <param name="productSaleType">Product sale type.</param>
        public void SetBadge (GameLibProductSaleType productSaleType)
        {
            
        }

        /// <summary>
        /// Sets the item shop day limit text.
        /// </summary>
        public void SetItemShopDayLimitText (bool isActive)
        {
            itemShopDayLimitText.gameObject.SetActive (isActive);
        }

        /// <summary>
        /// 初回限定の情報を表示する
        /// </summary>
        public void SetFirstLimitedInfomation ()
        {
        }

        /// <summary>
        /// 購入回数制限
        /// </summary>
        public void SetCountLimitedInformation ()
        {
        }

        /// <summary>
        /// 増量
        /// </summary>
        public void SetIncreaseInformation ()
        {
        }

        /// <summary>
        /// セール
        /// </summary>
        public void SetPriceDownInformation ()
        {
        }

        /// <summary>
        /// 増量中
        /// </summary>
        public void SetIncreaseLimitedInformation ()
        {
        }

        /// <summary>
        /// セール中
        /// </summary>
        public void SetPriceDownLimitedInformation ()
        {
        }

        /// <summary>
        /// ボーナスパーツ(補填パーツ)を表示する
        /// </summary>
        /// <param name="bonus"></param>
        public void SetBonusPart(string bonus)
        {
        }

        /// <summary>
        /// Turns on the object that holds the text before setting it. The object can be a parent of
        /// the text, as it is for the purchase limit.
        /// </summary>
        void setInformation (GameObject gameObj, Text textObject, string text)
        {
            gameObj.SetActive (true);
            textObject.text = text;
        }

        /// <summary>
        /// Determines whether this instance is new the specified date.
        /// </summary>
        /// <returns><c>true</c> if this instance is new the specified date; otherwise, <c>false</c>.</returns>
        /// <param name="date">Date.</param>
        public bool IsNew (string date)
        {
            // A null or empty date means the item is not new. Any other value goes to
            // DateTime.Parse, so the string must be in a format that parses.
            if (String.IsNullOrEmpty (date))
            {
                return false;
            }
            DateTime newDate = DateTime.Parse (date);
            // An item counts as new for 3 days after its date. For example, a date 2 days before
            // server now gives a limit 1 day ahead, so the method returns true.
            DateTime limitDate = newDate.AddDays (3);
            return limitDate.CompareTo (ServerTime.Now) > 0;
        }

        /// <summary>
        /// Create Days Left Text.
        /// </summary>
        /// <returns>The days left text.</returns>
        /// <param name="truncateDate">Truncate date.</param>
        string CreateDaysLeftText (DateTime truncateDate)
        {
            // Looks at the TimeSpan's components, not its totals, and picks the largest unit that
            // is above zero. For example, 1 hour 30 minutes gives Days 0 and Hours 1, so the hours
            // text is used.
            DateTime nowDate = ServerTime.Now;
            // Days is only negative once at least a full day has passed. A smaller past span, such
            // as minus 2 hours, fails every "> 0" test and reaches the final expired branch.
            if ((truncateDate - nowDate).Days < 0)
            {
                return expiredStr;
            }
            else if ((truncateDate - nowDate).Days > 0)
            {
                return string.Format("還有{0}日", GetDaysLeft((truncateDate - nowDate).Days));
            }
            else if ((truncateDate - nowDate).Hours > 0)
            {
                return string.Format("還有{0}小時", GetDaysLeft((truncateDate - nowDate).Hours));
            }
            else if ((truncateDate - nowDate).Minutes > 0)
            {
                return string.Format("還有{0}分", GetDaysLeft((truncateDate - nowDate).Minutes));
            }
            else if ((truncateDate - nowDate).Seconds > 0)
            {
                return string.Format("還有{0}秒", GetDaysLeft((truncateDate - nowDate).Seconds));
            }
            else
            {
                return expiredStr;
            }
        }

        /// <summary>
        /// Gets the days left.
        /// </summary>
        /// <returns>The days left.</returns>
        /// <param name="num">Number.</param>
        string GetDaysLeft (int num)
        {
            // Wraps the number in a rich-text colour tag so the UI Text shows it coloured. The
            // text component must have rich text turned on for the tag to render.
            return string.Format ("<color=#{0}>", "B42F00") + num + "</color>";
        }
    }
}
