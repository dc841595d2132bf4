/*
 * Shows the reward contents of one guild box gacha as a list and routes taps on rewards to detail
 * views. Initialize stores the InitialData before Start runs. Start shows the transition mask,
 * requests the content for guildGachaMstId when initial data exists, waits for the success
 * callback, builds the list and then begins the transition-in animation. InitializeList loads the
 * item and card master lists once and shares them with every instantiated row and with the
 * raw-data detail popup. Weapon, Protector and Art cards open the card detail popup or scene.
 * Other cards and all items open the common object detail popup.
 */
using Alice.Controller.Common;
using Alice.Data.GuildBoxGacha;
using Alice.EventHandler.Card;
using Alice.EventHandler.GuildBoxGacha;
using Alice.EventHandler.Item;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Net.Http.GuildBoxGacha;
using Alice.View;
using Alice.View.CardMerge;
using Alice.View.Common;
using Alice.View.Gacha;
using Alice.View.GuildBoxGacha;
using Aries.Common;
using Aries.Http;
using Boomlagoon.JSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Util;
using Alice.Config;

namespace Alice.Controller.GuildBoxGacha
{ 
    public class RewardItemListController : BaseController, IRewardItemListController, ITransitionInitialize, ICardViewClickEventHandler,ICardViewPressEventHandler,IItemPartsClickEventHandler
    {
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// Master id of the gacha whose contents Start requests.
            /// </summary>
            public int guildGachaMstId;
        }

        [SerializeField] GameObject rewarditemList;
        [SerializeField] RewardItemListView rewardItemButtonPrefab;
        [SerializeField] GameObject itemScrollViewObj;
        [SerializeField] GameObject noDataTextObj;

        /// <summary>
        /// Stays null when no initial data was given, which makes InitializeList show the no-data
        /// text.
        /// </summary>
        GetGuildBoxGachaContentRes gachaContentRes;
        InitialData initialData;
        /// <summary>
        /// These two lists are assigned only when content exists; they are passed to every row and
        /// to the non-card detail popup.
        /// </summary>
        IEnumerable<ItemMstModel> itemMstList;
        IEnumerable<CardMstModel> cardMstList;

        protected override BackType ViewBackType
        {
            get { return BackType.GuildBoxGacha; }
        }

        protected override bool IsAutoTransition { get { return false; } }

        public override void Initialize(BaseInitialData data)
        {
            // The as cast yields null for any other data type, and Start then skips the content
            // request.
            initialData = data as InitialData;
        }

        IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
         
            if (initialData != null)
            {
                var isGetGachaContent = false;
                // The flag is set only in the success callback; errors are passed to
                // OnShowErrorPopup.
                GuildBoxGachaApi.GetGuildBoxGachaContent(initialData.guildGachaMstId,
                    res =>
                    {
                        gachaContentRes = res;
                        isGetGachaContent = true;
                    }, OnShowErrorPopup);

                yield return new WaitUntil(() => isGetGachaContent);
            }

            InitializeList();
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        private void InitializeList()
        {
            // A null response, or a null or empty content list, shows the no-data text and leaves
            // the master lists unassigned.
            if (gachaContentRes == null || CollectionUtil.IsNullOrEmpty(gachaContentRes.guildGachaContent))
            {
                noDataTextObj.SetActive(true);
                return;
            }

            itemMstList = GetItemMst();
            cardMstList = GetCardMst();

            noDataTextObj.SetActive(false);
            foreach (var content in gachaContentRes.guildGachaContent)
            {
                var rewardItemListView = Instantiate(rewardItemButtonPrefab);
                // worldPositionStays is false, so each row keeps the prefab's local layout under
                // the list container.
                rewardItemListView.transform.SetParent(rewarditemList.transform, false);

                // Each row gets its content record and the shared master lists, then the object's
                // type, id and count for its icon.
                rewardItemListView.SetUI(content, cardMstList, itemMstList);
                rewardItemListView.SetObjectView(content.objectType, content.objectId, content.num);
            }
        }

        IEnumerable<ItemMstModel> GetItemMst()
        {
            var itemMstList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
            CheckMasterInfo(itemMstList);

            return itemMstList;
        }

        IEnumerable<CardMstModel> GetCardMst()
        {
            var cardMstList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            CheckMasterInfo(cardMstList);

            return cardMstList;
        }

        public void OnShowCommonObjectDetailPopup(RewardItemListView rewardItemListView)
        {
            // Card rewards are resolved through the card model repository; any other object type
            // goes to the raw-data popup.
            if(ObjectModel.IsCardObject(rewardItemListView.GuildBoxGachaContentDataRecord.objectType))
            {
                var cardModel =
                    AriesSingleton<CardModelRepository>.Instance.GetCardModel(rewardItemListView
                        .GuildBoxGachaContentDataRecord.objectId);

                if (cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector ||
                    cardModel.CardType == CardType.Art)
                {
                    // Equipment-like cards use the card detail popup in its Gacha mode.
                    var detailInitialData = new CardDetailPopupView.InitialData(cardModel,
                        CardDetailPopupView.CardDetailType.Gacha);
                    OnShowPopup(cardDetailPopupName, detailInitialData);
                }
                else
                {
                    OnShowPopup(CommonObjectDetailPopupName,
                        new CommonObjectDetailPopup.InitData() { cardModel = cardModel });
                }
            }
            else
            {
                // Passes the raw type and id together with the cached master lists, so the popup
                // can resolve the object from those lists.
                OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitRawData()
                {
                    type = rewardItemListView.GuildBoxGachaContentDataRecord.objectType,
                    id = rewardItemListView.GuildBoxGachaContentDataRecord.objectId,
                    cardMstModelList = cardMstList,
                    itemMstModelList = itemMstList
                });
            }
        }

        public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // An id of 0 means there is no card, so the tap does nothing.
            if (cardMstId == 0)
            {
                return;
            }

            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);
            if (cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector ||
                cardModel.CardType == CardType.Art)
            {
                // The detail scene is opened additively, with isLimitStory set, through
                // OnAliveTransitionSceneStart using TransitionTime.
                var initialData = new Card.CardDetailController.InitialData
                {
                    cardMstId = cardMstId,
                    cardDataId = cardDataId,
                    isAdditive = true,
                    isLimitStory = true,
                };
                OnAliveTransitionSceneStart<Card.CardDetailController>(AppDefine.SceneType.CardDetail.ToString(),
                    initialData, TransitionTime);
            }
            else
            {
                OnShowPopup(CommonObjectDetailPopupName,
                    new CommonObjectDetailPopup.InitData() { cardModel = cardModel });
            }
        }

        /// <summary>
        /// A long press routes exactly like OnClickCard, with the same zero-id guard and the same
        /// card-type split.
        /// </summary>
        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            if (cardMstId == 0)
            {
                return;
            }

            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);
            if (cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector ||
                cardModel.CardType == CardType.Art)
            {
                var initialData = new Card.CardDetailController.InitialData
                {
                    cardMstId = cardMstId,
                    cardDataId = cardDataId,
                    isAdditive = true,
                    isLimitStory = true,
                };
                OnAliveTransitionSceneStart<Card.CardDetailController>(AppDefine.SceneType.CardDetail.ToString(),
                    initialData, TransitionTime);
            }
            else
            {
                OnShowPopup(CommonObjectDetailPopupName,
                    new CommonObjectDetailPopup.InitData() { cardModel = cardModel });
            }
        }

        public void OnClickItem(int itemMstId)
        {
            // An id of 0 is ignored in the same way as for cards.
            if (itemMstId == 0)
            {
                return;
            }

            // The popup receives the item model looked up by its master id.
            var itemModel = AriesSingleton<ItemModelRepository>.Instance.GetByItemMstId(itemMstId);
            OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitItemData() { itemModel = itemModel });
        }
    }
}
