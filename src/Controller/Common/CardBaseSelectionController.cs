/*
 * Lets the player pick the base card for enhancement, limit break or evolution, listing owned
 * cards of one card type at a time. Start masks the screen and shows a mini tutorial on the
 * enhancement page. It then loads user, card and item data at the same time, waits for all three,
 * and for limit break or evolution works out each card's eligibility once against the gold held at
 * that moment. OnSelectCardType and UpdateCardModelList build the list the same way:
 * RefineByPageType, then the extension's refine and sort, then SetCardList. The popups call
 * UpdateCardModelList when they return new list settings, and OnEnable calls it after a protect
 * change on the detail screen. Clicking a card stores its data id in CardDataModelRepository and
 * opens the matching scene additively, while a long press opens the card detail screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static Alice.Config.AppDefine;
using Alice.ControllerExtension.Card;
using Alice.ControllerExtension.Tutorial;
using Alice.EventHandler.Card;
using Alice.EventHandler.Tutorial;
using Alice.Model.Card;
using Alice.Model.Collection;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.Net.Http;
using Alice.Net.Http.Card;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Tutorial;
using Alice.Controller.Card;
using Alice.Controller.CardMerge;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using Alice.View.CardMerge;
using RenvaNix.Core.Common;

namespace Alice.Controller.Common
{
    /// <summary>
    /// カード編成画面 Controller
    /// </summary>
    /// <seealso cref="BaseController" />
    /// <seealso cref="ICardRefineEventHandler" />
    /// <seealso cref="ICardSortEventHandler" />
    /// <seealso cref="ICardViewClickEventHandler" />
    /// <seealso cref="ICardViewPressEventHandler" />
    /// <seealso cref="INumberValueChangeEventHandler" />
    /// <seealso cref="ISelectCardTypeEventHandler" />
    /// <seealso cref="IMiniTutorialConversationPopupEventHandler"/>
    public class CardBaseSelectionController : BaseController,
        IMiniTutorialConversationPopupEventHandler,
        ICardRefineEventHandler,
        ICardSortEventHandler,
        ICardViewClickEventHandler,
        ICardViewPressEventHandler,
        INumberValueChangeEventHandler,
        ISelectCardTypeEventHandler
    {
        /// <summary>
        /// Parameters read by Initialize. OnSelectCardType writes cardType back into this object
        /// each time the tab changes, so the current tab is kept through UpdateCurrentInitialData.
        /// </summary>
        public class InitialData : BaseController.BaseInitialData
        {
            public PageType pageType;
            public CardType cardType = CardType.Weapon;

            public InitialData(PageType pageType)
            {
                this.pageType = pageType;
            }
        }

        /// <summary>
        /// Chooses the flow this screen serves. It decides the filter in RefineByPageType, the card
        /// view type, the target scene on click, the empty-list message and the CardPageType used
        /// to look up the saved list settings.
        /// </summary>
        public enum PageType {
            Merge, // 強化
            LimitBreak, // 限界突破
            Evolution // 進化
        }

        [SerializeField]
        private ToggleButtonList toggleButtonList;

        /// <summary>
        /// Defaults to Merge so OnSelectCardType always has an object to write the tab back into,
        /// even when Initialize was never called or got another data type; "new" hides the base
        /// class field.
        /// </summary>
        private new InitialData initialData = new InitialData(PageType.Merge);
        private PageType pageType;
        private CardType cardType = CardType.Weapon;
        private CardView.Type cardViewType;
        public CardViewList cardViewList;
        private CardView selectedCardView; // 前回選択したカードのview

        private UserModel userModel;
        private List<CardModel> cardModelList;
        private List<ItemModel> itemModelList;
        private CardModel selectedCardModel;

        private CollectionObjectType objectType;

        private CardListExtensionModel cardListExtensionModel;

        private CardListControllerExtension cardListControllerExtension;
        /// <summary>
        /// Looks up the sibling CardListControllerExtension with GetComponent on first access and
        /// caches it for later calls.
        /// </summary>
        private CardListControllerExtension CardListControllerExtension
        {
            get
            {
                if (cardListControllerExtension == null)
                {
                    cardListControllerExtension = GetComponent<CardListControllerExtension>();
                }
                return cardListControllerExtension;
            }
        }

        /// <summary>
        /// Set by the detail screen's protect callback and consumed once by OnEnable, which
        /// rebuilds the list when this screen becomes active again.
        /// </summary>
        private bool isUpdateCardOnEnable;

        [SerializeField]
        private BaseMaterialSelectionHeaderParts headerParts;

        /// <summary>
        /// 強化 > 属性変更画面 でCancel時に強化画面に戻る場合、trueにしておく。
        /// </summary>
        public static bool BACK_TO_MERGE_MENU = false;

        /// <summary>
        /// Returns false because Start starts the in-transition itself, and only after the data has
        /// loaded and the first list is built.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        /// <summary>
        /// Any data that is not this class's InitialData is ignored, which leaves the defaults of
        /// Merge and Weapon in place.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null) return;

            this.initialData = initialData;
            pageType = initialData.pageType;
            cardType = initialData.cardType;
        }


        IEnumerator Start()
        {
            // Masks input while the three data requests below are in flight.
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            if (pageType == PageType.Merge)
            {
                // Only the enhancement page checks for its mini tutorial, and a null result means
                // there is nothing to show. The popup is closed through
                // WhenMiniTutorialConversationFinished.
                var result = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.CardMergeTutorial);
                if (result != null)
                {
                    OnShowPopup<MiniTutorialPopupParts.InitData>("MiniTutorialPopupParts",
                        result,
                        null);
                }
            }

            // The three requests run as separate coroutines at the same time. Each success
            // callback stores its result and sets its own flag, and the WaitUntil below resumes
            // only after all three flags are true. The error paths only show the error popup and
            // set no flag.
            bool isGetUserModel = false;
            StartCoroutine(UserModelRepository.Instance.GetUserData(
                                (res) => { isGetUserModel = true; userModel = res; },
                                OnShowErrorPopup));

            bool isGetCardModel = false;
            StartCoroutine(CardModelRepository.Instance.GetCardModelList(
                                (res) => { isGetCardModel = true; cardModelList = res; },
                                OnShowErrorPopup));

            bool isGetItem = false; //アイテム一覧を取得
            StartCoroutine(ItemModelRepository.Instance.GetAllFromCacheOrDownload((model) =>
            {
                itemModelList = model;
                //アイテム確認
                isGetItem = true;
            },
                                OnShowErrorPopup));

            yield return new WaitUntil(() => isGetUserModel &&
                                             isGetCardModel &&
                                             isGetItem);

            // The header is set up before OnSelectCardType, because that method writes refine,
            // number and sort states into it.
            headerParts.Initialize(pageType);

            // 進化と限界突破時のGold情報はここで入れる
            // 編集中に手持ちのゴールドが変わっても表示は編集開始時の手持ちゴールドの状態にしておく。
            if (pageType == PageType.LimitBreak)
            {
                // Select is used only for its side effect. Each model is checked, changed in place
                // and returned, so the new list holds the same instances. OnClickCard later reads
                // CanLimitBreakCache instead of checking again.
                cardModelList = cardModelList.Select(model => {
                    model.CheckCanLimitBreak(cardModelList, userModel.Gold);
                    return model;
                }).ToList();
            }

            if (pageType == PageType.Evolution)
            {
                // Evolution eligibility also takes the item list, since materials come from items.
                // CanEvolutionCache and DisableEvolutionReason, which OnClickCard and the shortage
                // popup read, come from this pass.
                cardModelList = cardModelList.Select(model => {
                    model.CheckCanEvolution(itemModelList, userModel.Gold);
                    return model;
                }).ToList();
            }

            // Builds the first list for the tab passed in through Initialize and saves that tab
            // back into initialData.
            OnSelectCardType(cardType);

            // Waits until the end of the frame after building the list, then starts the
            // in-animation.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimationWhenAnimationFinished();
        }

        /// <summary>
        /// Supplies the text that SetCardList receives for an empty filtered list. A page type
        /// outside the enum gives an empty string.
        /// </summary>
        string NoDataMessage(PageType pageType)
        {
            switch (pageType)
            {
                case PageType.Merge:
                    return "沒有可強化的東西。";
                case PageType.LimitBreak:
                    return "沒有可突破界限的東西。";
                case PageType.Evolution:
                    return "沒有可進化的東西。";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// While the static flag is set, going back opens the MergeMenu scene instead of the usual
        /// back transition. The flag is cleared after either branch, so it only affects a single
        /// return.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            // ステータス系の画面から戻ってきた時の処理
            if (BACK_TO_MERGE_MENU)
                base.OnTransitionSceneStart(SceneType.MergeMenu, true);
            else
                base.OnTransitionSceneBackStart(isAdditive);

            // フラグを初期化
            BACK_TO_MERGE_MENU = false;
        }

        /// <summary>
        /// Shows the scene mask first so input is blocked during the transition, and every early
        /// exit hides it again. Clicks are ignored while a popup is open. A data id of 0 means no
        /// owned card instance was given.
        /// </summary>
        public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            if (popupList.Popup != null)
            {
                EventMaskCanvas.Instance.Hide(MaskType.Scene);
                return;
            }

            if (cardDataId == 0)
            {
                Debug.LogError("装備idが存在いない");
                EventMaskCanvas.Instance.Hide(MaskType.Scene);
                return;
            }

            switch (pageType)
            {
                case PageType.Merge:
                    CardDataModelRepository.Instance.SetCardMergeBaseCardDataId(cardDataId);
                    base.OnTransitionSceneStart(SceneType.CardMerge.ToString(), isAdditive: true);
                    break;

                case PageType.LimitBreak:
                    // A card that is not found in cardModelList skips the check and still opens
                    // limit break. A card marked as unable only hides the mask and shows nothing.
                    var limitBreakBaseCard = cardModelList.FirstOrDefault(model => model.CardDataId == cardDataId);
                    if (limitBreakBaseCard != null && !limitBreakBaseCard.CanLimitBreakCache)
                    {
                        EventMaskCanvas.Instance.Hide(MaskType.Scene);
                        break;
                    }

                    CardDataModelRepository.Instance.SetLimitBreakBaseCardDataId(cardDataId);
                    base.OnTransitionSceneStart(SceneType.LimitBreak.ToString(), isAdditive: true);
                    break;

                case PageType.Evolution:
                    // Evolution is refused in the same way, but first shows the material shortage
                    // popup with the reason stored by CheckCanEvolution in Start.
                    var evolutionBaseCard = cardModelList.FirstOrDefault(model => model.CardDataId == cardDataId);
                    if (evolutionBaseCard != null && !evolutionBaseCard.CanEvolutionCache)
                    {
                        ShowEvolutionMaterialShortagePopup(evolutionBaseCard);
                        EventMaskCanvas.Instance.Hide(MaskType.Scene);
                        break;
                    }

                    CardDataModelRepository.Instance.SetEvolutionBaseCardDataId(cardDataId);
                    base.OnTransitionSceneStart(SceneType.Evolution.ToString(), isAdditive: true);
                    break;

                default:
                    Debug.LogError("不正なページタイプです");
                    EventMaskCanvas.Instance.Hide(MaskType.Scene);
                    break;
            }
        }

        /// <summary>
        /// A long press opens the detail screen only for weapons, protectors and arts that have a
        /// data id. Other card types and an id of 0 return without doing anything.
        /// </summary>
        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            if (cardDataId == 0)
            {
                return;
            }

            var cardModel = CardModelRepository.Instance.GetCardModel(cardMstId);
            if (cardModel.CardType != CardType.Weapon &&
                cardModel.CardType != CardType.Protector &&
                cardModel.CardType != CardType.Art)
            {
                return;
            }

            // The detail screen opens with OnAliveTransitionSceneStart and isAdditive set. Its
            // protect callback changes the matching model in this screen's list and sets
            // isUpdateCardOnEnable, so the list is rebuilt when this screen is enabled again.
            var initialData = new CardDetailController.InitialData
            {
                cardMstId    = cardMstId,
                cardDataId   = cardDataId,
                isAdditive   = true,
                onProtectChanged = (int id, bool isProtect) =>
                {
                    cardModelList.Find(model => model.CardDataId == id).IsProtect = isProtect;
                    isUpdateCardOnEnable = true;
                },
            };

            OnAliveTransitionSceneStart<CardDetailController>(SceneType.CardDetail.ToString(), initialData, TransitionTime);
        }

        /// <summary>
        /// When the flag is set, rebuilds the list with the current settings so that protect
        /// changes made on the detail screen appear, then clears the flag so the rebuild runs once.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            if(isUpdateCardOnEnable)
            {
                UpdateCardModelList(cardListExtensionModel);
                isUpdateCardOnEnable = false;
            }
        }

        /// <summary>
        /// 進化素材不足ポップアップを表示する
        /// </summary>
        /// <param name="cardModel"></param>
        private void ShowEvolutionMaterialShortagePopup(CardModel cardModel)
        {
            // The popup receives the user and item lists along with the card so it can show what
            // is missing, and its message is the reason set during the evolution check in Start.
            // The close action is empty.
            var initialData = new MaterialShortageConfirmPopUpParts.InitData
            {
                baseCardModel = cardModel,
                userModel = userModel,
                itemModelList = itemModelList,
                message = cardModel.DisableEvolutionReason,
            };
            OnShowPopup<MaterialShortageConfirmPopUpParts.InitData>("MaterialShortageConfirmPopUpParts", initialData, () => { });
        }

        public void OnCardProtect(bool isProtect)
        {
            // Sends the protect request for selectedCardModel's data id. The success callback is
            // empty, so cardModelList is not changed here.
            CardApi.ProtectCard(
                selectedCardModel.cardDataModel.cardDataRecord.cardDataId, 
                isProtect,
                (res) => {},
                OnShowErrorPopup);
        }

        /// <summary>
        /// Stores the model first, so the OK handlers, which read cardListExtensionModel after this
        /// call, and later OnEnable rebuilds all use the new settings. Unlike OnSelectCardType,
        /// this does not touch the header, the tab button or initialData.
        /// </summary>
        private void UpdateCardModelList(CardListExtensionModel model)
        {
            cardListExtensionModel = model;

            // RefineByPageType also sets cardViewType, so it has to run before SetCardList reads
            // that field.
            var resultCardModelList = RefineByPageType();

            resultCardModelList = GetComponent<CardListControllerExtension>().RefineCardList(resultCardModelList, model);
            resultCardModelList = GetComponent<CardListControllerExtension>().SortingCardModelList(resultCardModelList, model);

            cardViewList.ClearCard();
            GetComponent<CardListControllerExtension>().SetCardList(
                cardViewList,
                resultCardModelList,
                null,
                cardViewType,
                model.cardNumberViewType,
                NoDataMessage(pageType));
        }

        /// <summary>
        /// Keeps only the current card type, then filters by page. Enhancement drops cards at max
        /// status, evolution keeps only cards that have an evolution master entry, and limit break
        /// keeps all of them. The selected cardViewType is stored in the field as a side effect,
        /// and CardList is kept only for a page type outside the enum.
        /// </summary>
        private List<CardModel> RefineByPageType()
        {
            var cardListControllerExtension = GetComponent<CardListControllerExtension>();
            List<CardModel> resultCardModelList = cardListControllerExtension.RefineByWhiteCardTypeList(cardModelList, new List<CardType> { cardType });

            cardViewType = CardView.Type.CardList;

            switch (pageType)
            {
                case PageType.Merge:
                    resultCardModelList = resultCardModelList.Where(cardModel => !cardModel.IsMaxStatus())
                                                             .ToList();

                    cardViewType = CardView.Type.CardMergeBaseSelect;
                    break;

                case PageType.LimitBreak:
                    cardViewType = CardView.Type.LimitBreakBaseSelect;
                    break;

                case PageType.Evolution:
                    resultCardModelList = resultCardModelList.Where( cardModel => cardModel.cardEvolutionMstModel != null)
                                                             .ToList();

                    cardViewType = CardView.Type.EvolutionBaseSelect;
                    break;
            }

            return resultCardModelList;
        }

        /// <summary>
        /// UpdateCardModelList has already assigned the field, so the header state comes from the
        /// new model. The number toggle shows as on whenever the display type is anything other
        /// than Level.
        /// </summary>
        public void OnNumberValueChangeOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            headerParts.SetNumberValueChangeButtonToggleOn(cardListExtensionModel.cardNumberViewType != CardNumberViewType.Level);
        }

        public void OnRefineOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            // The refine toggle state comes from the new settings, checked against the current
            // page and object type.
            headerParts.SetRefineButtonToggleOn(cardListExtensionModel.isRefineButtonActive(GetCardPageType(), objectType));
        }

        public void OnCardSortOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            // The sort and order values are stored as ints and cast back to their enums for the
            // header.
            headerParts.SetSortingValueView((CardSortingType) model.sortingType, (CardOrderType) model.sortingOrderType);
        }

        /// <summary>
        /// Fully rebuilds the screen for one card type. The scroll container is disabled, the saved
        /// list settings are loaded for the page and object type pair, the header is synced, and
        /// the list is built. Then the tab is highlighted, the type is written back into
        /// initialData, and scrolling is enabled again two frames later.
        /// </summary>
        public void OnSelectCardType(CardType cardType)
        {
            cardViewList.SetScrollContainerEnable(false);

            this.cardType = cardType;
            objectType = GetObjectType(cardType);
            // Settings are stored per page and object type. For example, enhancement with Art uses
            // MergeBase and NightMare.
            cardListExtensionModel = CardListExtensionModelRepository.Instance.GetByCardListExtension(GetCardPageType(), objectType);

            headerParts.SetRefineButtonToggleOn(cardListExtensionModel.isRefineButtonActive(GetCardPageType(), objectType));
            headerParts.SetNumberValueChangeButtonToggleOn(cardListExtensionModel.cardNumberViewType != CardNumberViewType.Level);
            headerParts.SetSortingValueView(
                (CardSortingType) cardListExtensionModel.sortingType,
                (CardOrderType) cardListExtensionModel.sortingOrderType
            );

            cardViewList.ClearCard();
            var resultCardModelList = RefineByPageType();

            resultCardModelList = CardListControllerExtension.RefineCardList(resultCardModelList, cardListExtensionModel);
            resultCardModelList = CardListControllerExtension.SortingCardModelList(resultCardModelList, cardListExtensionModel);

            CardListControllerExtension.SetCardList(
                cardViewList,
                resultCardModelList,
                null,
                cardViewType,
                cardListExtensionModel.cardNumberViewType,
                NoDataMessage(pageType));

            // ソート方法が変わっている可能性があるので再描画
            headerParts.SetSortingValueView((CardSortingType) cardListExtensionModel.sortingType, (CardOrderType) cardListExtensionModel.sortingOrderType);

            toggleButtonList.SetButton(cardType);

            // Writing the tab back through UpdateCurrentInitialData keeps the selected card type
            // in the screen's initial data.
            initialData.cardType = cardType;
            UpdateCurrentInitialData(initialData);

            StartCoroutine(WaitForEnhancedScroller());
        }

        /// <summary>
        /// Waits for the end of two frames after the list is rebuilt before enabling the scroll
        /// container again.
        /// </summary>
        IEnumerator WaitForEnhancedScroller(){
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            cardViewList.SetScrollContainerEnable(true);
        }

        /// <summary>
        /// Each of the three list popups gets init data built from the current page and object
        /// type, so it reads and saves the same settings that the list uses. Any other popup name
        /// goes to the base implementation with a null action.
        /// </summary>
        public override void OnShowPopup(string pagePopupName, System.Action action)
        {
            if(pagePopupName == "NumberValueChangePopupParts")
            {
                OnShowPopup<NumberValueChangePopupParts.InitData>(
                    pagePopupName,
                    new NumberValueChangePopupParts.InitData(GetCardPageType(), objectType),
                    null);
                return;
            }

            if(pagePopupName == "CardRefinePopupParts")
            {
                OnShowPopup<CardRefinePopupParts.InitData>(
                    pagePopupName,
                    new CardRefinePopupParts.InitData(GetCardPageType(), objectType),
                    null);
                return;
            }

            if(pagePopupName == "CardSortingPopupParts")
            {
                OnShowPopup<Alice.View.CardMerge.CardSortingPopupParts.InitData>(
                    pagePopupName,
                    new Alice.View.CardMerge.CardSortingPopupParts.InitData(GetCardPageType(), objectType),
                    null);
                return;
            }

            base.OnShowPopup(pagePopupName, null);
        }

        /// <summary>
        /// Art maps to NightMare. Any type not listed falls back to Weapon.
        /// </summary>
        private CollectionObjectType GetObjectType(CardType cardType)
        {
            switch (cardType)
            {
                case CardType.Weapon:
                    return CollectionObjectType.Weapon;
                case CardType.Protector:
                    return CollectionObjectType.Protector;
                case CardType.Art:
                    return CollectionObjectType.NightMare;
                default:
                    return CollectionObjectType.Weapon;
            }
        }

        /// <summary>
        /// A page type outside the enum falls back to MergeBase.
        /// </summary>
        private CardPageType GetCardPageType()
        {
            switch (pageType)
            {
                case PageType.Merge:
                    return CardPageType.MergeBase;
                case PageType.LimitBreak:
                    return CardPageType.LimitBreakBase;
                case PageType.Evolution:
                    return CardPageType.EvolutionBase;
                default:
                    return CardPageType.MergeBase;
            }
        }

        /// <summary>
        /// Reads the capacity for an object type from the user record, with Material using
        /// maxOtherCard and any other type giving 0. userModel must already be loaded.
        /// </summary>
        private int GetMaxCardNum(CollectionObjectType objectType)
        {
            int maxCardNum = 0;

            if(objectType == CollectionObjectType.Weapon)
            {
                maxCardNum = userModel.userDataRecord.maxCard;
            }
            else if(objectType == CollectionObjectType.Protector)
            {
                maxCardNum = userModel.userDataRecord.maxProtector;
            }
            else if(objectType == CollectionObjectType.NightMare)
            {
                maxCardNum = userModel.userDataRecord.maxNightMare;
            }
            else if(objectType == CollectionObjectType.Material)
            {
                maxCardNum = userModel.userDataRecord.maxOtherCard;
            }

            return maxCardNum;
        }

        /// <summary>
        /// ミニチュートリアルが終了した際の呼び出し関数
        /// </summary>
        public void WhenMiniTutorialConversationFinished()
        {
            // Closes whichever popup is current when the tutorial conversation ends, which is the
            // mini tutorial popup opened in Start.
            OnHidePopup(popupList.Popup, null, null);
        }
    }
}
