/*
 * Fills one shop entry's UI from a shop master record, its purchase-count data, its bonus entries
 * and the player's crystal count, and exposes the flags a list uses to sort it. SetUI runs the
 * steps in order: badge choice, time-left text, remaining-count text, bonus rows, then price and
 * the buy or crystal-shop button. The priority, isNew, isLimited and stillBuyable fields are
 * written only by SetUI, so their getters mean something only after it has run. SetHeight sizes
 * the greyout overlay to the whole view and needs layout to be finished first.
 */
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.Shop;
using Alice.View.Shop;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;
using System.Collections.Generic;
using System.Linq;

namespace AG.Controller
{
	public class AGShopItemView : MonoBehaviour
	{
		/// <summary>
		/// Prefix and unit suffixes that PrepareEndTimeLimitText joins around the colored number;
		/// each branch picks one suffix.
		/// </summary>
		private const string itemShopDayLimitBeginStr = "剩下";
		private const string itemShopDayLimitEndStr = "日";
		private const string itemShopHourLimitEndStr = "小時";
		private const string itemShopMinuteLimitEndStr = "分";

		[SerializeField] private Image itemShopIconImage;
		[SerializeField] private Text itemShopNameText;
		[SerializeField] private Text itemShopPriceText;
		[SerializeField] private Text itemShopDescriptionText;
		[SerializeField] private Image itemShopNewBadgeImage;
		[SerializeField] private Image itemShopSaleBadgeImage;
		
		[SerializeField] private Text itemShopDayLimitText;
		[SerializeField] private Text itemShopNumberLimitText;
		
		[SerializeField] private GameObject bonusParts;
		[SerializeField] private GameObject BonusPartsObj;
		[SerializeField] private ItemShopPartBonusTextView itemShopPartBonusTextView;
	
		[SerializeField] private GameObject buyButtonObj;
		[SerializeField] private GameObject crystalShopButtonObj;
		[SerializeField] private RectTransform greyoutForeground;

        [SerializeField] private RectTransform viewRectTransform;
        
        private int itemShopMstId;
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
		/// {0} is filled with the remaining count from PrepareCountLimitText; the daily format is
		/// used when the record has a daily count limit.
		/// </summary>
		private string itemShopPeriodCountLimitStr = "※還能購買{0}個";
		private string itemShopDailyCountLimitStr = "※本日還能購買{0}個";
		/// <summary>
		/// Bonus row format: {0} is the object name and {1} the quantity, with a smaller rich-text
		/// X between them.
		/// </summary>
		private string itemShopBonusLimitStr = "{0}<size=18>X</size>{1}";

        /// <summary>
        /// Returns whatever PrepareCountLimitText last wrote, which is empty for items with no
        /// count limit.
        /// </summary>
        public string itemShopNumberLimitStr
        {
	        get
	        {
		        return itemShopNumberLimitText.text;
	        }
        }
        private int priority;
        private bool isNew;
        private bool isLimited;
        private bool stillBuyable;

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

        public void SetUI(ItemShopMstModel itemShopMstModel,
		                IEnumerable<ItemShopDetailMstModel> bonusList,
		                ItemShopCountDataModel itemShopCountDataModel,
		                IEnumerable<CardMstModel> cardMstModelList,
		                IEnumerable<ItemMstModel> itemMstModelList,
		                int crystalCount )
        {
            itemShopNameText.text = itemShopMstModel.itemShopMstRecord.name;
		    itemShopDescriptionText.text = itemShopMstModel.itemShopMstRecord.description;

            CheckIfNewOrLimited(itemShopMstModel);
			PrepareEndTimeLimitText(itemShopMstModel);
			// PrepareCountLimitText returns -1 for unlimited items, so only a remaining count of
			// exactly 0 marks the entry as no longer buyable and turns on the greyout below.
			stillBuyable = PrepareCountLimitText(itemShopMstModel, itemShopCountDataModel) != 0;
			PrepareBonusText(bonusList, cardMstModelList, itemMstModelList);

            priority = itemShopMstModel.itemShopMstRecord.priority;
            itemShopMstId = itemShopMstModel.itemShopMstRecord.itemShopMstId;
            // Group-separated price, e.g. 12345 becomes 12,345 under a culture that groups with
            // commas.
            itemShopPriceText.text = itemShopMstModel.itemShopMstRecord.price.ToString("#,0");
			// Affordability is separate from stillBuyable: with price 300 and 250 crystals the
			// crystal-shop button replaces the buy button even while purchases remain.
			bool isBuyable =  crystalCount >= itemShopMstModel.itemShopMstRecord.price;
            buyButtonObj.SetActive(isBuyable);
            crystalShopButtonObj.SetActive(!isBuyable);

            // ディセーブルのグレーアウト
            greyoutForeground.gameObject.SetActive(!stillBuyable);
        }

        private void CheckIfNewOrLimited(ItemShopMstModel itemShopMstModel)
        {
            isNew = itemShopMstModel.IsNew();
            isLimited = itemShopMstModel.IsLimited();
	        // Limited takes precedence over new, so at most one badge is visible and an item that
	        // is both shows only the sale badge.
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

		private int PrepareCountLimitText(ItemShopMstModel itemShopMstModel,
										ItemShopCountDataModel itemShopCountDataModel)
		{
			// Unlimited items also hide the text's parent container and return -1 as a sentinel
			// for SetUI.
			if (itemShopMstModel.IsNoLimitCount())
			{
				itemShopNumberLimitText.text = string.Empty;
				itemShopNumberLimitText.transform.parent.gameObject.SetActive(false);
				return -1;
			}
			
			// Remaining is the limit minus purchases, with missing count data counted as zero
			// purchases; e.g. limit 5 and 2 purchases gives 3.
			int limitValue = itemShopMstModel.itemShopMstRecord.limitNumber - 
						// count dataのnullの場合があるから三項演算子
						(ReferenceEquals(itemShopCountDataModel, null) ? 
						0 : 
						itemShopCountDataModel.itemShopCountDataRecord.purchaseCount);
			string limitFormat = itemShopMstModel.IsDailyCountLimit() ? 
				itemShopDailyCountLimitStr : itemShopPeriodCountLimitStr;

			itemShopNumberLimitText.text = string.Format(limitFormat, limitValue);
			itemShopNumberLimitText.transform.parent.gameObject.SetActive(true);
			return limitValue;
		}

		private void PrepareEndTimeLimitText(ItemShopMstModel itemShopMstModel)
		{
			if (itemShopMstModel.IsPermanent())
			{
				itemShopDayLimitText.gameObject.SetActive(false);
				return;
			}
			
			// Integer division truncates at each step: 7200 seconds gives 120 minutes, 2 hours, 0
			// days and takes the hour branch; 90000 seconds gives 25 hours and shows 1 day.
			int second = DateUtil.GetRemainingSecondsLeft(itemShopMstModel.itemShopMstRecord.endTime) ;
			int minutes = second / 60;
			int hours = minutes / 60;
			int days = hours / 24;

			string endTimeText = itemShopDayLimitBeginStr;
			
			if( minutes < 60)
			{
				// When the end time has passed, the remaining minutes go negative and the clamp
				// shows 0 instead.
				minutes = Mathf.Clamp(minutes, 0 , 59);
				// Only the number is wrapped in a rich-text color tag; the prefix and the unit
				// stay uncolored.
				endTimeText += string.Format("<color=#{0}>", "B42F00") + minutes.ToString()  + "</color>";
                endTimeText += itemShopMinuteLimitEndStr;
			}
			else if (hours < 24)
			{
				endTimeText += string.Format("<color=#{0}>", "B42F00") + hours.ToString()  + "</color>";
				endTimeText += itemShopHourLimitEndStr;
			}
			else  
			{
				endTimeText += string.Format("<color=#{0}>", "B42F00") + days.ToString()  + "</color>";
				endTimeText += itemShopDayLimitEndStr;
			}
			
			itemShopDayLimitText.text = endTimeText;
			itemShopDayLimitText.gameObject.SetActive(true);
		}
		
		private void PrepareBonusText(IEnumerable<ItemShopDetailMstModel> bonusList,
										IEnumerable<CardMstModel> cardMstModelList,
										IEnumerable<ItemMstModel> itemMstModelList)
		{
			// A list with fewer than two entries gets no bonus rows, and bonusParts is not
			// switched on.
			if (CollectionUtil.IsNullOrEmpty(bonusList) || 
					bonusList.Count() < 2)
			{
				return;
			}
			
			bonusParts.SetActive(true);
			foreach (var bonus in bonusList)
			{
				// Entries that fail IsValid get no row, but they still count toward the two-entry
				// threshold above.
				if (!bonus.IsValid())
				{
					continue;
				}
				
				// Each row is a copy of the serialized template, parented under BonusPartsObj
				// while keeping its local transform values.
				var part = Instantiate(itemShopPartBonusTextView);
				part.transform.SetParent(BonusPartsObj.transform, false);
				// The display name is looked up by object type and id in the card and item master
				// lists.
				var name = ObjectModel.GetObjectName((int)bonus.ObjectType,
															bonus.ObjectId,
															cardMstModelList,
															itemMstModelList);
				part.SetText(string.Format(itemShopBonusLimitStr, name, bonus.itemShopDetailMstRecord.quantity));
				part.gameObject.SetActive(true);
			}
		}
		
		/// <summary>
		/// Copies the view's sizeDelta onto the greyout so the overlay matches the entry's size;
		/// the list view calls this a frame after layout, only for non-buyable entries.
		/// </summary>
		public void SetHeight()
        {
            Vector2 size = viewRectTransform.sizeDelta;
            greyoutForeground.sizeDelta = new Vector2(size.x, size.y);
        }
	}
}
