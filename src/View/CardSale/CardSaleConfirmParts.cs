/*
 * Builds the card-sale confirmation popup from an InitData payload. Show creates one card view per
 * selected card data id under the grid, writes the count message and fills the gift item slots,
 * and only then calls the base popup's Show. When the payload is null or of another type, Show
 * does nothing at all, not even base.Show. Gift entries fill slots in descending key order, and
 * the slots left over are hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Model.Card;
using Alice.Model.Item;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardSale
{
    public class CardSaleConfirmParts : Common.PopupView
    {
        /// <summary>
        /// A gift key equal to this value gets id 0 and a fixed gold label in its slot. It is not
        /// looked up in the item master.
        /// </summary>
        private const int GoldItemId = 9999;

        [SerializeField]
        private Text cardSaleConfirmText;
        [SerializeField]
        private GameObject cardPartsGroup;
        [SerializeField]
        private Common.HidePagePopupButton okButton;
        [SerializeField]
        private Common.HidePagePopupButton cancelButton;
        [SerializeField]
        private List<int> selectedCardDataIdList;
        [SerializeField]
        private GridLayoutGroup gridLayoutGroup;
        [SerializeField]
        private GameObject cardPartsPrefab;
        [SerializeField, Header("共通ギフトアイテム")]
        private GameObject[] giftItemList;

        /// <summary>
        /// The generic data is type-checked at run time, so callers must pass an InitData instance
        /// for anything to appear.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action)
        {
            if (data != null)
            {
                if (data is InitData)
                {
                    InitData initData = data as InitData;
                    selectedCardDataIdList = initData.selectedCardDataIdList;

                    InstantiateSelectedItem();
                    SetCardSaleConfirmText(selectedCardDataIdList.Count);
                    SetGiftItem(initData.giftItemList);

                    base.Show(container, data, action);
                }
            }
        }
        void SetGiftItem(Dictionary<int,int> giftItemListData)
        {
            int index = 0;
            int itemCount = 0;
            // Entries are taken highest key first, so gold (9999) lands in slot 0 when present.
            // index moves on for every entry, while itemCount counts only filled ones.
            // giftItemList needs at least as many slots as there are entries, or the indexing
            // throws. Example: {9999:500, 3:2} puts gold x500 in slot 0 and item 3 x2 in slot 1,
            // then hides slot 2 onward.
            giftItemListData.OrderByDescending(item => item.Key).ToList().ForEach(x => {
                if (x.Key == GoldItemId)
                {
                    giftItemList[index].GetComponent<GiftItemParts>().SetGiftItemParts(0, "金幣", x.Value);
                    itemCount++;
                }
                else if (x.Key != 0)
                {
                    // The display name comes from the item master record for this key.
                    string itemName = ItemMstModelRepository.Instance.GetByItemMstId(x.Key).itemMstRecord.name;
                    giftItemList[index].GetComponent<GiftItemParts>().SetGiftItemParts(x.Key, itemName, x.Value);
                    itemCount++;
                }
                index++;
            });
            // Every slot from itemCount to the end of the serialized array is deactivated.
            for (int i = itemCount; i < giftItemList.Count(); i++) 
            {
                giftItemList[i].SetActive(false);
            }
        }
        void SetCardSaleConfirmText(int count)
        {
            // A count of zero or less logs an error and leaves the previous text in place.
            if (count <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // ViewDefine.ColorText wraps only the count in colour markup, so the number is
            // highlighted inside the fixed sentence.
            cardSaleConfirmText.text = "已選擇" + ViewDefine.ColorText(count.ToString(), "B42F00") + "個道具。\n確定要售出嗎？";
        }
        void InstantiateSelectedItem()
        {
            // Each id is resolved to card data and then to a card model. The new prefab instance
            // is parented to the grid so that the layout group positions it.
            foreach(int carddataId in selectedCardDataIdList){
                CardDataModel carddatamodel = CardDataModelRepository.Instance.GetByCardDataId(carddataId);
                CardModel cardmodel = CardModelRepository.Instance.GetCardModel(carddatamodel);

                GameObject obj = Instantiate(cardPartsPrefab);
                obj.GetComponent<Card.CardView>().InitializeCardSaleConfirmation(cardmodel);
                obj.transform.SetParent(gridLayoutGroup.transform);
            }
        }
        /// <summary>
        /// Payload that Show expects. It holds the chosen card data ids and a gift map of item id
        /// to amount.
        /// </summary>
        public class InitData
        {
            public List<int> selectedCardDataIdList;
            public Dictionary<int, int> giftItemList = new Dictionary<int, int>();
            public InitData(List<int> selectedCardDataIdList, Dictionary<int,int> giftItemList)
            {
                this.selectedCardDataIdList = selectedCardDataIdList;
                this.giftItemList = giftItemList;
            }
        }
    }
}
