/*
 * Renders one product entry in the shop list. SetUI fills the name, description, price, badges,
 * end-time and count-limit labels and bonus rows from the master record and purchase record, and
 * stores the flags the list sorts by. Whether the entry can still be bought comes from the
 * remaining count. An unbuyable entry gets a grey-out overlay, which the list later sizes to the
 * entry through SetHeight. The buy button or the crystal shop button is shown depending on whether
 * the balance covers one unit.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Shop;
using Alice.Model.Card;
using Alice.Model.Item;
using RenvaNix.Util;

namespace Alice.View.Shop
{
    public class ItemShopPartView : UnityEngine.MonoBehaviour
    {
        private const string itemShopDayLimitBeginStr = "剩下";

        private const string itemShopDayLimitEndStr = "日";

        private const string itemShopHourLimitEndStr = "小時";

        private const string itemShopMinuteLimitEndStr = "分";

        /// <summary>
        /// {0} is the remaining count; the daily form below is used for daily limits.
        /// </summary>
        private string itemShopPeriodCountLimitStr = "※還能購買{0}個";

        private string itemShopDailyCountLimitStr = "※本日還能購買{0}個";

        private string itemShopBonusLimitStr = "{0}<size=18>X</size>{1}";

        [SerializeField]
        private Image itemShopIconImage;

        [SerializeField]
        private Text itemShopNameText;

        [SerializeField]
        private Text itemShopPriceText;

        [SerializeField]
        private Text itemShopDescriptionText;

        [SerializeField]
        private Image itemShopNewBadgeImage;

        [SerializeField]
        private Image itemShopSaleBadgeImage;

        [SerializeField]
        private Text itemShopDayLimitText;

        [SerializeField]
        private Text itemShopNumberLimitText;

        [SerializeField]
        private GameObject bonusParts;

        [SerializeField]
        private GameObject BonusPartsObj;

        [SerializeField]
        private ItemShopPartBonusTextView itemShopPartBonusTextView;

        [SerializeField]
        private GameObject buyButtonObj;

        [SerializeField]
        private GameObject crystalShopButtonObj;

        /// <summary>
        /// Overlay shown over entries that can no longer be bought; SetHeight sizes it to
        /// viewRectTransform.
        /// </summary>
        [SerializeField]
        private RectTransform greyoutForeground;

        [SerializeField]
        private RectTransform viewRectTransform;

        private int itemShopMstId;

        private int priority;

        private bool isNew;

        private bool isLimited;

        private bool stillBuyable;

        public Sprite ItemShopIconImageSprite
        {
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
        /// Returns the count-limit label as SetUI formatted it, or empty for unlimited products.
        /// </summary>
        public string itemShopNumberLimitStr
        {
            get
            {
                return itemShopNumberLimitText.text;
            }
        }

        public int ItemShopMstId
        {
            get
            {
                return itemShopMstId;
            }
        }

        public int Priority
        {
            get
            {
                return priority;
            }
        }

        public bool IsNew
        {
            get
            {
                return isNew;
            }
        }

        public bool IsLimited
        {
            get
            {
                return isLimited;
            }
        }

        public bool StillBuyable
        {
            get
            {
                return stillBuyable;
            }
        }

        public void SetUI(ItemShopMstModel itemShopMstModel, IEnumerable<ItemShopDetailMstModel> bonusList, ItemShopCountDataModel itemShopCountDataModel, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList, int crystalCount)
        {
            itemShopNameText.text = itemShopMstModel.itemShopMstRecord.name;
            itemShopDescriptionText.text = itemShopMstModel.itemShopMstRecord.description;

            CheckIfNewOrLimited(itemShopMstModel);
            PrepareEndTimeLimitText(itemShopMstModel);

            // Unlimited products return -1, so only a remainder of exactly 0 marks the entry
            // unbuyable; a negative remainder also counts as buyable.
            this.stillBuyable = PrepareCountLimitText(itemShopMstModel, itemShopCountDataModel) != 0;

            PrepareBonusText(bonusList, cardMstModelList, itemMstModelList);

            this.priority = itemShopMstModel.itemShopMstRecord.priority;
            itemShopMstId = itemShopMstModel.itemShopMstRecord.itemShopMstId;
            // Shown with thousands grouping, so 1500 reads 1,500.
            itemShopPriceText.text = itemShopMstModel.itemShopMstRecord.price.ToString("#,0");

            // The balance only needs to cover one unit: 250 crystals against a price of 300 show
            // the crystal shop button instead.
            var showBuyButton = crystalCount >= itemShopMstModel.itemShopMstRecord.price;
            buyButtonObj.SetActive(showBuyButton);
            crystalShopButtonObj.SetActive(!showBuyButton);

            // The overlay is shown exactly when the entry is unbuyable; the list then resizes it
            // through SetHeight.
            greyoutForeground.gameObject.SetActive(!stillBuyable);
        }

        void CheckIfNewOrLimited(ItemShopMstModel itemShopMstModel)
        {
            isNew = itemShopMstModel.IsNew();
            isLimited = itemShopMstModel.IsLimited();
            // Limited takes precedence over new for the badge, matching the grouping the list uses
            // when sorting.
            if (isLimited)
            {
                itemShopSaleBadgeImage.gameObject.SetActive(true);
                itemShopNewBadgeImage.gameObject.SetActive(false);
            }
            else if (isNew)
            {
                itemShopNewBadgeImage.gameObject.SetActive(true);
                itemShopSaleBadgeImage.gameObject.SetActive(false);
            }
            else
            {
                itemShopNewBadgeImage.gameObject.SetActive(false);
                itemShopSaleBadgeImage.gameObject.SetActive(false);
            }
        }

        int PrepareCountLimitText(ItemShopMstModel itemShopMstModel, ItemShopCountDataModel itemShopCountDataModel)
        {
            if (itemShopMstModel.IsNoLimitCount())
            {
                itemShopNumberLimitText.text = string.Empty;
                itemShopNumberLimitText.transform.parent.gameObject.SetActive(false);
                // The -1 marks no limit for SetUI, and the label's parent row is hidden.
                return -1;
            }

            // A missing purchase record counts as zero bought: a limit of 5 with 5 bought leaves
            // 0, which greys out the entry.
            var remainingBuyCount = itemShopMstModel.itemShopMstRecord.limitNumber - (object.ReferenceEquals(itemShopCountDataModel, null) ? 0 : itemShopCountDataModel.itemShopCountDataRecord.purchaseCount);

            // Daily limits use the daily wording; other limits use the period wording.
            itemShopNumberLimitText.text = string.Format(itemShopMstModel.IsDailyCountLimit() ? itemShopDailyCountLimitStr : itemShopPeriodCountLimitStr, remainingBuyCount);

            itemShopNumberLimitText.transform.parent.gameObject.SetActive(true);
            return remainingBuyCount;
        }

        void PrepareEndTimeLimitText(ItemShopMstModel itemShopMstModel)
        {
            if (itemShopMstModel.IsPermanent())
            {
                itemShopDayLimitText.gameObject.SetActive(false);
                return;
            }
            var remainingSecondsLeft = DateUtil.GetRemainingSecondsLeft(itemShopMstModel.itemShopMstRecord.endTime);
            // Each unit is derived from the one before: 7200 seconds give 120 minutes and 2 hours,
            // and 172800 seconds give 48 hours and 2 days.
            var remainingMinutesLeft = remainingSecondsLeft / 60;
            var remainingHoursLeft = remainingMinutesLeft / 60;
            var remainingDaysLeft = remainingHoursLeft / 24;

            var limitText = itemShopDayLimitBeginStr;

            // The smallest unit that fits is chosen: under an hour shows minutes, under a day
            // shows hours, and anything longer shows days.
            if (remainingMinutesLeft < 60)
            {
                // Clamping keeps a time already past the end from showing a negative count.
                remainingMinutesLeft = UnityEngine.Mathf.Clamp(remainingMinutesLeft, 0, 59);
                // Minutes, hours and days are shown without thousands grouping, unlike the price.
                var remainingMinuteStr = string.Format("<color=#{0}>", "B42F00") + remainingMinutesLeft.ToString() + "</color>";
                limitText = limitText + remainingMinuteStr;
                limitText += itemShopMinuteLimitEndStr;
            }
            else if (remainingHoursLeft < 24)
            {
                var remainingHourStr = string.Format("<color=#{0}>", "B42F00") + remainingHoursLeft.ToString() + "</color>";
                limitText = limitText + remainingHourStr;
                limitText += itemShopHourLimitEndStr;
            }
            else
            {
                var remainingDayStr = string.Format("<color=#{0}>", "B42F00") + remainingDaysLeft.ToString() + "</color>";
                limitText = limitText + remainingDayStr;
                limitText += itemShopDayLimitEndStr;
            }

            itemShopDayLimitText.text = limitText;
            itemShopDayLimitText.gameObject.SetActive(true);
        }

        void PrepareBonusText(IEnumerable<ItemShopDetailMstModel> bonusList, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList)
        {
            // Same rule as the purchase popup: bonus rows appear only for two or more entries, and
            // invalid ones are skipped.
            if (!CollectionUtil.IsNullOrEmpty<ItemShopDetailMstModel>(bonusList) && bonusList.Count<ItemShopDetailMstModel>() >= 2)
            {
                bonusParts.SetActive(true);
                foreach (var itemShopDetailMstModel in bonusList)
                {
                    if (!itemShopDetailMstModel.IsValid())
                    {
                        continue;
                    }
                    // Each row is a fresh clone of the template placed under BonusPartsObj.
                    var itemShopPartBonusTextView = Instantiate(this.itemShopPartBonusTextView);
                    itemShopPartBonusTextView.transform.SetParent(BonusPartsObj.transform, false);
                    var objName = Model.Common.ObjectModel.GetObjectName((int)itemShopDetailMstModel.ObjectType, itemShopDetailMstModel.ObjectId, cardMstModelList, itemMstModelList);
                    itemShopPartBonusTextView.SetText(string.Format(itemShopBonusLimitStr, objName, itemShopDetailMstModel.itemShopDetailMstRecord.quantity));
                    itemShopPartBonusTextView.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Called by the list after layout, so the overlay takes the entry's final width and
        /// height.
        /// </summary>
        public void SetHeight()
        {
            UnityEngine.Vector2 size = viewRectTransform.sizeDelta;
            greyoutForeground.sizeDelta = new Vector2(size.x, size.y);
        }
    }
}
