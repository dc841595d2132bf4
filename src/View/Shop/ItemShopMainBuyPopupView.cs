/*
 * Drives the purchase popup for one shop product. Show fills every label from an InitialData
 * bundle, works out how many units the player can afford and how many the count limit allows, and
 * lays out the lower rows. The plus and minus handlers then move the chosen quantity within those
 * bounds and toggle the plus, minus and buy buttons. Each change runs ComputeCurrentResult to
 * refresh the after-purchase balance and the confirmation message. The quantity, both caps and the
 * InitialData are fields shared by all these methods, so Show must run before any button handler.
 */
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.Shop;
using Alice.View.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Shop
{
    /// <summary>
    /// アイテムショップボタンを表示して、ボタンを押すと表示される購入用ポップアップ画面
    /// </summary>
    public class ItemShopMainBuyPopupView : PopupView
    {
        /// <summary>
        /// Bundles everything Show needs for one product. The constructor pulls the id, price, name
        /// and description out of the master record, so only the sprite, balance, bonus list,
        /// purchase record, lookup lists and limit label are passed separately.
        /// </summary>
        public class InitialData
        {
            public Sprite itemIconImageSprite;

            /// <summary>
            /// Filled from the itemShopMstId of the shop record.
            /// </summary>
            public int itemMstId;

            public string itemName;

            public string itemDescription;

            public int price; 

            public int presentCrystalCount;

            public ItemShopMstModel itemShopMstModel;

            public IEnumerable<ItemShopDetailMstModel> bonusList;

            public ItemShopCountDataModel itemShopCountDataModel;

            public IEnumerable<CardMstModel> cardMstModelList;

            public IEnumerable<ItemMstModel> itemMstModelList;

            /// <summary>
            /// Shown as is on the count-limit row when the product has a count limit.
            /// </summary>
            public string limitCountStr;

            public InitialData(Sprite itemIconImageSprite, ItemShopMstModel itemShopMstModel, int presentCrystalCount, IEnumerable<ItemShopDetailMstModel> bonusList, ItemShopCountDataModel itemShopCountDataModel, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList, string limitCountStr)
            {
                this.itemMstId = itemShopMstModel.itemShopMstRecord.itemShopMstId;
                this.itemIconImageSprite = itemIconImageSprite;
                this.price = itemShopMstModel.itemShopMstRecord.price;
                this.presentCrystalCount = presentCrystalCount;
                this.itemName = itemShopMstModel.itemShopMstRecord.name;
                this.itemDescription = itemShopMstModel.itemShopMstRecord.description;
                this.itemShopMstModel = itemShopMstModel;
                this.bonusList = bonusList;
                this.itemShopCountDataModel = itemShopCountDataModel;
                this.cardMstModelList = cardMstModelList;
                this.itemMstModelList = itemMstModelList;
                this.limitCountStr = limitCountStr;
            }
        }

        /// <summary>
        /// Prefix and suffix placed around the coloured total price in the confirmation message.
        /// </summary>
        private const string buyConfirmationStrBegin = "要消費 ";

        private const string buyConfirmationStrEnd = " 個魔晶石購買道具嗎？";

        /// <summary>
        /// Prefix and suffix placed around the coloured day count in the end-date row.
        /// </summary>
        private const string itemShopDayLimitBeginStr = "販賣期限剩下";

        private const string itemShopDayLimitEndStr = "日";

        private const float BonusOnlyHeight = 0f;
        private const float LimitOnlyHeight = 15f;
        private const float BonusAndLimitHeight = 30f;
        private const float NoBonusNoLimitHeight = 25f;

        /// <summary>
        /// {0} is the bonus object's name and {1} its quantity, with the X drawn smaller.
        /// </summary>
        private string itemShopBonusLimitStr = "{0}<size=18>X</size>{1}";

        [SerializeField]
        private Image itemIconImage;

        [SerializeField]
        private Text confirmationText;

        [SerializeField]
        private Text itemNameText;

        [SerializeField]
        private Text itemDescriptionText;

        [SerializeField]
        private Text beforeBuyCrystalCountText;

        [SerializeField]
        private Text afterBuyCrystalCountText;

        [SerializeField]
        private Text itemShopNumberLimitText;

        [SerializeField]
        private GameObject bonusParts;

        [SerializeField]
        private GameObject bonusPartsObj;

        [SerializeField]
        private ItemShopPartBonusTextView itemShopPartBonusTextView;

        [SerializeField]
        private RectTransform contentParent;

        [SerializeField]
        private RectTransform inputParts;

        [SerializeField]
        private RectTransform crystalParts;

        [SerializeField]
        private RectTransform dummyUpperParts;

        [SerializeField]
        private RectTransform dummyLowerParts;

        [SerializeField]
        private Text inputNumbertext;

        [SerializeField]
        private Text itemShopDayLimitText;

        [SerializeField]
        public CommonButtonView plusButton;

        [SerializeField]
        public CommonButtonView minusButton;

        [SerializeField]
        public CommonButtonView buyButton;

        private string itemName;

        private int itemShopMstId;

        public string ItemName
        {
            get
            {
                return itemName;
            }
        }

        public int ItemShopMstId
        {
            get
            {
                return itemShopMstId;
            }
        }

        /// <summary>
        /// Chosen quantity; it is 0 on a new instance, and Show displays it without resetting it.
        /// </summary>
        private int currentInputNumber;

        public int CurrentInputNumber
        {
            get
            {
                return currentInputNumber;
            }
        }

        /// <summary>
        /// Number of units the balance covers, computed as balance divided by price: 1000 crystals
        /// at 300 each give 3.
        /// </summary>
        private int maxBuyNumberByCrystal;

        /// <summary>
        /// Remaining purchases under the count limit, or Int32.MaxValue when the product has no
        /// count limit.
        /// </summary>
        private int maxBuyNumberByNumberLimit;

        private InitialData initData;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // A null payload leaves the popup hidden. A payload that is not InitialData makes
            // initData null, and the next line then throws.
            if (data == null)
            {
                return;
            }
            initData = data as InitialData;

            itemShopMstId = initData.itemMstId;
            // 画像設定
            itemIconImage.sprite = initData.itemIconImageSprite;

            //テキスト初期化
            confirmationText.text = PrepareMessageText(initData);

            itemNameText.text = itemName = initData.itemName;
            itemDescriptionText.text = initData.itemDescription;

            // The #,0 format groups thousands, so 1234 shows as 1,234.
            inputNumbertext.text = currentInputNumber.ToString("#,0");

            var presentCrystalCount = initData.presentCrystalCount;
            beforeBuyCrystalCountText.text = initData.presentCrystalCount.ToString("#,0");
            // A price of 0 throws DivideByZeroException here.
            maxBuyNumberByCrystal = presentCrystalCount / initData.price;

            PrepareBonusText(initData.itemShopMstModel, initData.bonusList, initData.cardMstModelList, initData.itemMstModelList);

            maxBuyNumberByNumberLimit = PrepareCountLimitText(initData.itemShopMstModel, initData.itemShopCountDataModel, initData.limitCountStr);

            PrepareEndTimeLimitText(initData.itemShopMstModel);

            // Each call moves that transform to the end of its siblings, so these rows end up in
            // this order after anything placed before them.
            dummyUpperParts.SetAsLastSibling();
            inputParts.SetAsLastSibling();
            crystalParts.SetAsLastSibling();
            dummyLowerParts.SetAsLastSibling();
            itemShopDayLimitText.transform.parent.SetAsLastSibling();

            // At a quantity of 0 nothing can be removed or bought, so minus and buy start
            // disabled; ComputeCurrentResult then disables plus if one more unit is unaffordable.
            minusButton.SetDisable();
            buyButton.SetDisable();
            ComputeCurrentResult();
            DoShow(container, action);
        }

        string PrepareMessageText(InitialData initData)
        {
            // Total cost for the chosen quantity: 3 units at 300 give 900, which is then wrapped
            // in a colour tag.
            var price = currentInputNumber * initData.price;
            var message = buyConfirmationStrBegin;
            var itemPriceStr = string.Format("<color=#{0}>", "B42F00") + price.ToString("#,0") + "</color>";
            message = message + itemPriceStr;
            message = message + buyConfirmationStrEnd;
            return message;
        }

        void CheckBuyButton(bool enable)
        {
            if (enable)
            {
                buyButton.SetEnable();
            }
            else
            {
                buyButton.SetDisable();
            }
        }

        int PrepareCountLimitText(ItemShopMstModel itemShopMstModel, ItemShopCountDataModel itemShopCountDataModel, string limitCountStr)
        {
            // Int32.MaxValue stands for no count limit, so the Min in PlusBuy falls back to the
            // crystal cap.
            int remainingBuyCount = Int32.MaxValue;
            if(!itemShopMstModel.IsNoLimitCount())
            {
                // A missing purchase record counts as zero bought: a limit of 5 with 2 bought
                // leaves 3.
                remainingBuyCount = itemShopMstModel.itemShopMstRecord.limitNumber - (object.ReferenceEquals(itemShopCountDataModel, null) ? 0 : itemShopCountDataModel.itemShopCountDataRecord.purchaseCount);
                itemShopNumberLimitText.text = limitCountStr;
            }
            else
            {
                itemShopNumberLimitText.text = string.Empty;
            }

            // The row stays visible even for an unlimited product, just with blank text.
            itemShopNumberLimitText.transform.parent.gameObject.SetActive(true);
            return remainingBuyCount;
        }

        void PrepareBonusText(ItemShopMstModel itemShopMstModel, IEnumerable<ItemShopDetailMstModel> bonusList, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList)
        {
            // Bonus rows appear only for two or more entries; a single entry shows nothing.
            if(!CollectionUtil.IsNullOrEmpty<ItemShopDetailMstModel>(bonusList) && bonusList.Count<ItemShopDetailMstModel>() >= 2)
            {
                bonusParts.SetActive(true);
                foreach(var itemShopDetailMstModel in bonusList)
                {
                    // Entries failing IsValid are skipped and get no row.
                    if (!itemShopDetailMstModel.IsValid())
                    {
                        continue;
                    }
                    // Each valid entry gets its own clone of the serialized template, placed under
                    // bonusPartsObj.
                    var itemShopPartBonusTextView = Instantiate(this.itemShopPartBonusTextView);
                    itemShopPartBonusTextView.transform.SetParent(bonusPartsObj.transform, false);
                    var objName = Model.Common.ObjectModel.GetObjectName((int)itemShopDetailMstModel.ObjectType, itemShopDetailMstModel.ObjectId, cardMstModelList, itemMstModelList);
                    itemShopPartBonusTextView.SetText(string.Format(itemShopBonusLimitStr, objName, itemShopDetailMstModel.itemShopDetailMstRecord.quantity));
                    itemShopPartBonusTextView.gameObject.SetActive(true);
                }
            }
        }

        void PrepareEndTimeLimitText(ItemShopMstModel itemShopMstModel)
        {
            if (itemShopMstModel.IsPermanent())
            {
                itemShopDayLimitText.gameObject.SetActive(false);
                return;
            }
            // Only a day count is shown here, unlike the minute and hour units used by the list
            // entries.
            var remainingDaysLeft = DateUtil.GetRemainingDaysLeft(itemShopMstModel.itemShopMstRecord.endTime);
            var dayLimitText = itemShopDayLimitBeginStr;
            var remainingDayStr = string.Format("<color=#{0}>", "B42F00") + remainingDaysLeft.ToString("#,0") + "</color>";
            dayLimitText = dayLimitText + remainingDayStr;
            dayLimitText += itemShopDayLimitEndStr;
            itemShopDayLimitText.text = dayLimitText;
            itemShopDayLimitText.gameObject.SetActive(true);
        }

        public void MinusBuy()
        {
            // The clamp keeps the quantity between 0 and the crystal cap, so pressing minus at 0
            // leaves it at 0.
            currentInputNumber = UnityEngine.Mathf.Clamp(currentInputNumber = (currentInputNumber - 1), 0, maxBuyNumberByCrystal);
            inputNumbertext.text = currentInputNumber.ToString("#,0");
            if (currentInputNumber <= 0){
                minusButton.SetDisable();
                buyButton.SetDisable();
            }
            else
            {
                minusButton.SetEnable();
                buyButton.SetEnable();
            }
            // Plus is re-enabled here; ComputeCurrentResult may disable it again if one more unit
            // is unaffordable.
            plusButton.SetEnable();
            ComputeCurrentResult();
        }

        public void PlusBuy()
        {
            // The clamp uses only the crystal cap; the count limit is enforced by disabling plus
            // below once the smaller cap is reached.
            currentInputNumber = UnityEngine.Mathf.Clamp(currentInputNumber = (currentInputNumber + 1), 0, maxBuyNumberByCrystal);
            inputNumbertext.text = currentInputNumber.ToString("#,0");
            // Example: with a crystal cap of 3 and a count limit of 2, going from 1 to 2 reaches
            // the cap and disables plus.
            var max = UnityEngine.Mathf.Min(maxBuyNumberByCrystal, maxBuyNumberByNumberLimit);
            if (currentInputNumber >= max)
            {
                plusButton.SetDisable();
            }
            else
            {
                plusButton.SetEnable();
            }
            minusButton.SetEnable();
            buyButton.SetEnable();
            ComputeCurrentResult();
        }

        public void ComputeCurrentResult()
        {
            // Balance left after buying: 1000 crystals, a price of 300 and a quantity of 3 leave
            // 100.
            var afterBuyCount = initData.presentCrystalCount - (initData.price * currentInputNumber);

            afterBuyCrystalCountText.text = afterBuyCount.ToString("#,0");
            // If another unit would push the balance below 0 (100 - 300 here), plus is disabled;
            // this method never enables it.
            if((afterBuyCount - initData.price) < 0)
            {
                plusButton.SetDisable();
            }
            // Rebuilds the message so its total tracks the current quantity.
            confirmationText.text = PrepareMessageText(initData);
        }
    }
}
