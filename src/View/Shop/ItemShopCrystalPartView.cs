/*
 * One crystal product card. The list view calls Initialize, which clears the fields and stores the
 * Product. It then calls SetCommonInformation for icon, name, description and price, SetBadge for
 * the new, sale and bonus badges, and one campaign setter chosen by sale type. The campaign
 * setters show a remaining-time label built by CreateDaysLeftText from a date string, and several
 * add a purchase-count or first-time line. The setters that read the product need Initialize
 * first.
 */
using System;
using QuaviNex;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopCrystalPartView : MonoBehaviour
    {
        [SerializeField]
        private Image itemShopIconImage;

        [SerializeField]
        private Text itemShopNameText;

        [SerializeField]
        private Text itemShopPriceText;

        [SerializeField]
        private Text itemShopDescriptionText;

        [SerializeField]
        private GameObject itemShopNewBadgeImage;

        [SerializeField]
        private GameObject itemShopSaleBadgeImage;

        [SerializeField]
        private GameObject itemShopIncreaseBadgeImage;

        [SerializeField]
        private Text itemShopDayLimitText;

        [SerializeField]
        private GameObject itemShopNumberLimitObj;

        [SerializeField]
        private Text itemShopNumberLimitText;

        [SerializeField]
        private GameObject BonusPartsObj;

        [SerializeField]
        private Text BonusPartText;

        [SerializeField]
        private ItemShopPartBonusTextView itemShopPartBonusTextView;

        [SerializeField]
        private GameObject buyButtonObj;
        
        /// <summary>
        /// Bound product; null after ResetProduct until Initialize stores one, and returned as-is
        /// by GetProduct.
        /// </summary>
        private Product product;

        /// <summary>
        /// Format for the remaining purchase count; {0} receives the product's limited count.
        /// </summary>
        private string itemShopNumberLimitStr = "※還能購買{0}次";

        private const string firstLimitStr = "初次限定";

        private const string expiredStr = "已過期";

        /// <summary>
        /// Used by the two limited campaign setters: an end date later than server time plus this
        /// many years hides the day-limit text.
        /// </summary>
        private const int CampaignNoLimit = 10; //キャンペーン無期限時は10年後がEndDatetimeに入ってくるので、10年後があれば無期限とみなす

        /// <summary>
        /// Exposes the icon sprite directly, so assigning it replaces whatever SetCommonInformation
        /// set.
        /// </summary>
        public Sprite ItemShopIconImageSprite
        {
            get { return itemShopIconImage.sprite; }
            set { itemShopIconImage.sprite = value; }
        }

        /// <summary>
        /// Initialize the specified itemShopCrystalPartView.
        /// </summary>
        public void Initialize(Product product)
        {
            ResetProduct();
            this.product = product;
        }

        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <returns>The product.</returns>
        public Product GetProduct()
        {
            return product;
        }

        /// <summary>
        /// Resets the product.
        /// </summary>
        public void ResetProduct()
        {
            // Clears the texts, icon and three badges; the visibility of the day-limit text and
            // number-limit object keeps its previous state.
            product = null;
            itemShopNameText.text = string.Empty;
            itemShopDescriptionText.text = string.Empty;
            itemShopIconImage.sprite = null;
            itemShopPriceText.text = "-";
            itemShopNumberLimitText.text = string.Empty;

            itemShopNewBadgeImage.SetActive(false);
            itemShopSaleBadgeImage.SetActive(false);
            itemShopIncreaseBadgeImage.SetActive(false);
        }

        /// <summary>
        /// Sets the common information.
        /// </summary>
        public void SetCommonInformation()
        {
            // The icon comes from the shared local image provider's crystal image here, not from
            // product data.
            itemShopIconImage.sprite = RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetCrystalImage();

            setInformation(itemShopNameText.gameObject, itemShopNameText, product.getName());
            setInformation(itemShopDescriptionText.gameObject, itemShopDescriptionText, product.getDescription());
            setInformation(itemShopPriceText.gameObject, itemShopPriceText, product.getFormattedPrice());
        }

        /// <summary>
        /// Sets the badge.
        /// </summary>
        public void SetBadge(Aries.Purchase.GameLibProductSaleType productSaleType)
        {
            // The sale badge shows for every sale type other than CampaignNone, including
            // Exception; the bonus badge shows when the product has a positive free amount.
            itemShopNewBadgeImage.SetActive(IsNew(product.getStartDatetime()));

            itemShopSaleBadgeImage.SetActive(!(productSaleType == Aries.Purchase.GameLibProductSaleType.CampaignNone));
            itemShopIncreaseBadgeImage.SetActive(product.getFree() > 0);
        }

        /// <summary>
        /// Sets the item shop day limit text.
        /// </summary>
        public void SetItemShopDayLimitText(bool isActive)
        {
            // Only toggles visibility; the label text is left as it is.
            itemShopDayLimitText.gameObject.SetActive(isActive);
        }

        /// <summary>
        /// Sets the first limited infomation.
        /// </summary>
        public void SetFirstLimitedInfomation()
        {
            // An empty end date skips the day-limit text, but the first-time line is still shown.
            if (!string.IsNullOrEmpty(product.getEndDatetime()))
            {
                var truncateDate = DateTime.Parse(product.getEndDatetime());
                TimeSpan ts = truncateDate - DateTime.Now;

                //List.jsonのend_datetimeに806545年03月15日13時59分...みたいな時が入ってくるので念のためガード
                if (ts.Days <= 365)
                {
                    // Only an end date at most 365 whole days away gets the label, e.g. 400 days
                    // left shows nothing here.
                    setInformation(itemShopDayLimitText.gameObject, itemShopDayLimitText, CreateDaysLeftText(truncateDate));
                }
            }

            setInformation(itemShopNumberLimitObj, itemShopNumberLimitText, firstLimitStr);
        }

        /// <summary>
        /// Sets the count limited information.
        /// </summary>
        public void SetCountLimitedInformation()
        {
            // Count-limited products use the limited date rather than the end date, and the
            // remaining-count line is shown even when that date is empty.
            if (!string.IsNullOrEmpty(product.getLimitedDatetime()))
            {
                var truncateDate = DateTime.Parse(product.getLimitedDatetime());
                setInformation(itemShopDayLimitText.gameObject, itemShopDayLimitText, CreateDaysLeftText(truncateDate));
            }

            setInformation(itemShopNumberLimitObj, itemShopNumberLimitText, string.Format(itemShopNumberLimitStr, product.getLimitedCount()));
        }

        /// <summary>
        /// Sets the increase information.
        /// </summary>
        public void SetIncreaseInformation()
        {
            // Increase and price-down campaigns show only a time label and never the count line.
            if (!string.IsNullOrEmpty(product.getEndDatetime()))
            {
                var truncateDate = DateTime.Parse(product.getEndDatetime());
                setInformation(itemShopDayLimitText.gameObject, itemShopDayLimitText, CreateDaysLeftText(truncateDate));
            }
        }

        /// <summary>
        /// Sets the price down information.
        /// </summary>
        public void SetPriceDownInformation()
        {
            if (!string.IsNullOrEmpty(product.getEndDatetime()))
            {
                var truncateDate = DateTime.Parse(product.getEndDatetime());
                setInformation(itemShopDayLimitText.gameObject, itemShopDayLimitText, CreateDaysLeftText(truncateDate));
            }
        }

        /// <summary>
        /// Sets the increase limited information.
        /// </summary>
        public void SetIncreaseLimitedInformation()
        {
            if (!string.IsNullOrEmpty(product.getEndDatetime()))
            {
                var truncateDate = DateTime.Parse(product.getEndDatetime());
                if (truncateDate <= Aries.Http.Util.ServerTime.Now.AddYears(CampaignNoLimit)) //10年ほど余裕のある日付なら無期限とみなせるだろう
                {
                    setInformation(itemShopDayLimitText.gameObject, itemShopDayLimitText, CreateDaysLeftText(truncateDate));
                }
                else
                {
                    // An end date more than CampaignNoLimit years past the server's current time
                    // hides the label instead of showing a very large day count.
                    itemShopDayLimitText.gameObject.SetActive(false);
                }
            }
            // The count line is shown whether or not an end date exists.
            setInformation(itemShopNumberLimitObj, itemShopNumberLimitText, string.Format(itemShopNumberLimitStr, product.getLimitedCount()));
        }

        /// <summary>
        /// Sets the price down limited information.
        /// </summary>
        public void SetPriceDownLimitedInformation()
        {
            if (!string.IsNullOrEmpty(product.getEndDatetime()))
            {
                var truncateDate = DateTime.Parse(product.getEndDatetime());
                if (truncateDate <= Aries.Http.Util.ServerTime.Now.AddYears(CampaignNoLimit)) //10年ほど余裕のある日付なら無期限とみなせるだろう
                {
                    setInformation(itemShopDayLimitText.gameObject, itemShopDayLimitText, CreateDaysLeftText(truncateDate));
                }
                else
                {
                    itemShopDayLimitText.gameObject.SetActive(false);
                }
            }
            setInformation(itemShopNumberLimitObj, itemShopNumberLimitText, string.Format(itemShopNumberLimitStr, product.getLimitedCount()));
        }

        /// <summary>
        /// Sets the bonus part.
        /// </summary>
        public void SetBonusPart(string bonus)
        {
        }


        /// <summary>
        /// Sets the information.
        /// </summary>
        /// <param name="gameObj">Game object.</param>
        /// <param name="textObject">Text object.</param>
        /// <param name="text">Text.</param>
        private void setInformation(GameObject gameObj, Text textObject, string text)
        {
            // Activating the object here means a label stays visible once set; in this class only
            // SetItemShopDayLimitText and the far-date branches of the limited setters hide one
            // again.
            gameObj.SetActive(true);
            textObject.text = text;
        }

        /// <summary>
        /// 商品が新着かどうかを判定する
        /// </summary>
        /// <returns><c>true</c>, if new was ised, <c>false</c> otherwise.</returns>
        /// <param name="date">Date.</param>
        public bool IsNew(string date)
        {
            if (string.IsNullOrEmpty(date))
            {
                return false;
            }

            // A start date 2 days ago puts AddDays(3) one day in the future, so the card is new; 4
            // days ago is not; a string DateTime.Parse cannot read throws.
            var dateItem = DateTime.Parse(date);
            return dateItem.AddDays(3).CompareTo(DateTime.Now) > 0; //更新日から3日間は新着
        }

        #region 日付の差を計算する

        /// <summary>
        /// sets the day left text.
        /// </summary>
        /// <returns>The day left text.</returns>
        private string CreateDaysLeftText(DateTime truncateDate)
        {
            // Picks the largest non-zero unit of time left, whole days then hours then minutes
            // then seconds, with the number colored; e.g. 1 day 5 hours gives the day form with 1,
            // and 5 hours 30 minutes gives the hour form with 5. A date at least a full day past,
            // or any past time under a day, falls through to the expired text.
            TimeSpan ts = truncateDate - DateTime.Now;

            if (ts.Days < 0)
            {
                return expiredStr;
            }

            if ((truncateDate - DateTime.Now).Days > 0)
            {
                return string.Format("還有{0}日", GetDaysLeft((truncateDate - DateTime.Now).Days));
            }

            ts = truncateDate - DateTime.Now;
            if (ts.Hours > 0)
            {
                return string.Format("還有{0}小時", GetDaysLeft((truncateDate - DateTime.Now).Hours));
            }

            ts = truncateDate - DateTime.Now;
            if (ts.Minutes > 0)
            {
                return string.Format("還有{0}分", GetDaysLeft((truncateDate - DateTime.Now).Minutes));
            }

            ts = truncateDate - DateTime.Now;
            if (ts.Seconds > 0)
            {
                return string.Format("還有{0}秒", GetDaysLeft((truncateDate - DateTime.Now).Seconds));
            }

            return expiredStr;
        }

        private string GetDaysLeft(int count)
        {
            // Wraps the number in a rich-text color tag so only the count is highlighted inside
            // the surrounding text.
            return "<color=#" + "B42F00" + ">" + count + "</color>";
        }

        #endregion

    }
}
