/*
 * Lets the player pick an equipment card for one deck slot and previews the stat change before
 * returning to the deck detail scene. Start loads the user, all cards and all characters in
 * parallel and waits for all three. It then narrows the card list by page type and slot, marks
 * cards already in the deck and the slot's current base card, and draws the list using the saved
 * refine and sort settings. Clicking a card opens a confirm popup showing stat and cost
 * differences, and the selection returns through OnSelectComplete. The refine, sort and
 * number-view popups call back into UpdateCardModelList, which redraws with the base card first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Config;
using Alice.EventHandler.Card;
using Alice.EventHandler.Deck;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.Model.Collection;
using Alice.Model.Deck;
using Alice.Model.User;
using Alice.View.Card;
using Alice.View.CardMerge;
using Alice.View.Common;
using Alice.View.Deck;
using Alice.View.Tutorial;
using Alice.Controller.Deck;
using Alice.EventHandler.Tutorial;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using Alice.EventHandler.Collection;
using Alice.Controller.Common;
using Alice.ControllerExtension.Tutorial;
using Alice.Model.Tutorial;
using Alice.Controller.Card;
using RenvaNix;
using Alice.Controller.CardMerge;
using Alice.View.Background;
using Alice.Manager.Bgm;
using Alice.EventHandler.CardMerge;
using Alice.View.Quest;

namespace Alice.Controller.Common
{
    /// <summary>
    /// The handler interfaces let popups and card views call back into the methods below: card
    /// clicks and long presses, the three list-setting OK buttons, select completion and the end of
    /// the tutorial conversation.
    /// </summary>
    public class CardSelectionController : BaseController, IEventSystemHandler, IMiniTutorialConversationPopupEventHandler, ITransitionInitialize, ICardRefineEventHandler, ICardSortEventHandler, ICardViewClickEventHandler, INumberValueChangeEventHandler, IDeckCardSelectCompleteEventHandler
    {
        /// <summary>
        /// 合成上限数
        /// </summary>
        private const int MaxMergeCount = 20;

        #region 表示テキスト
        /// <summary>
        /// Header titles per page type; FilterExcludeData writes the matching one into titleText
        /// for every page type except the main weapon page.
        /// </summary>
        private const string WeaponTitle = "選擇武器";
        private const string SubWeaponTitle = "選擇副武器";
        private const string ProtectorTitle = "選擇防具";
        private const string SubProtectorTitle = "選擇副防具";
        private const string ArtTitle = "選擇夢魘";
        private const string SubArtTitle = "選擇副夢魘";
        #endregion

        #region 表示部のパーツ
        /// <summary>
        /// Header toggles and sort label; Start and each popup OK callback resync them with
        /// cardListExtensionModel.
        /// </summary>
        [SerializeField] private BaseMaterialSelectionHeaderParts headerParts = null;
        /// <summary>
        /// Grid that UpdateCardModelList clears and refills on every redraw.
        /// </summary>
        [SerializeField] private CardViewList cardViewList = null;
        [SerializeField] private Text titleText = null;
        /// <summary>
        /// Shows the deck cost passed in through InitialData against the user's deck cost limit.
        /// </summary>
        [SerializeField] private DeckCostParts cardCost = null;
        #endregion

        #region パーツ
        /// <summary>
        /// Both extensions are taken from this GameObject in Start; PreTransitionSequence goes to
        /// the first, and filtering and list drawing go to the second.
        /// </summary>
        private DeckEditingControllerExtension deckEditingControllerExtension = null;
        private ControllerExtension.Card.CardListControllerExtension cardListControllerExtension = null;
        #endregion

        private UserModel userModel = null;
        private int requiredMoneyPerCard = 0;
        /// <summary>
        /// Current refine, sort and number-view settings; replaced by each popup OK callback and
        /// reused by OnEnable when it redraws.
        /// </summary>
        private CardListExtensionModel cardListExtensionModel = null;
        /// <summary>
        /// Data id of the card currently in the slot; clicking that card again sends 0 back to the
        /// deck detail scene, which is the deselect path.
        /// </summary>
        private int baseCardDataId = 0;
        private PageType pageType = PageType.DeckMainWeaponSelect;
        private int characterMstId = 0;
        private List<CharacterModel> characterModelList = null;
        private List<CardModel> cardModelList = null;
        /// <summary>
        /// Only CheckDeckEditingAndBase sets this, so it stays null if no card in the filtered list
        /// has baseCardDataId; OnClickCard then treats every old stat as 0.
        /// </summary>
        private CardModel baseCardModel = null;
        /// <summary>
        /// Set when the card detail screen changes a protect flag; OnEnable redraws once and clears
        /// it.
        /// </summary>
        private bool isUpdateCardOnEnable = false;
        /// <summary>
        /// Slot index, passed back to deck detail unchanged; on the main protector page 0 to 3 pick
        /// head, breast, arm and foot.
        /// </summary>
        private int cardPosition = -1;
        /// <summary>
        /// Deck cost total from the caller, used as the starting point of the cost preview in
        /// OnClickCard.
        /// </summary>
        private int deckCost = 0;

        /// <summary>
        /// Start calls StartTransitionInAnimation itself once its data has loaded.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }

        /// <summary>
        /// Launch arguments from the deck detail scene. Initialize copies every field except
        /// deckDataId and characterDataId; OnClickCard and OnSelectComplete read those two from
        /// DeckDetailController instead.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public int baseCardDataId;
            public PageType pageType;
            public int deckDataId;
            public int characterDataId;
            public int characterMstId;
            public int cardPosition;
            public int deckCost;

            public InitialData(
                int baseCardDataId,
                PageType pageType = PageType.DeckMainWeaponSelect,
                int deckDataId = 0, int characterDataId = 0, int characterMstId = 0,int cardPosition = -1, int deckCost = 0)
            {
                this.baseCardDataId = baseCardDataId;
                this.pageType = pageType;
                this.deckDataId = deckDataId;
                this.characterDataId = characterDataId;
                this.characterMstId = characterMstId;
                this.cardPosition = cardPosition;
                this.deckCost = deckCost;
            }
        }

        /// <summary>
        /// Main or sub slot crossed with weapon, protector or art; it drives the filter, the title,
        /// the deck slot type, the collection object type and whether stats are scaled to 10%.
        /// </summary>
        public enum PageType
        {
            DeckMainWeaponSelect,
            DeckMainProtectorSelect,
            DeckMainArtSelect,
            DeckSubWeaponSelect,
            DeckSubProtectorSelect,
            DeckSubArtSelect,
        }

        /// <summary>
        /// Copies the launch arguments into fields; Start reads pageType, characterMstId and
        /// cardPosition, so these must be set before it runs.
        /// </summary>
        public override void Initialize(BaseController.BaseInitialData data)
        {
            var initData = data as InitialData;
            if (data == null)
            {
                // エラー処理
                return;
            }

            this.baseCardDataId = initData.baseCardDataId;
            this.pageType = initData.pageType;
            this.characterMstId = initData.characterMstId;
            this.cardPosition = initData.cardPosition;
            this.deckCost = initData.deckCost;
        }

        //面倒なので良い感じにこのコントローラーで
        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            Debug.Log(pageType.ToString().WithColor("yellow"));
			// cardListControllerExtension has to be assigned here, before FilterExcludeData uses
			// it.
			deckEditingControllerExtension = GetComponent<DeckEditingControllerExtension>();
            cardListControllerExtension = GetComponent<ControllerExtension.Card.CardListControllerExtension>();

            bool isFinishGetUser = false;
            userModel = null;
            // The three repository requests run as parallel coroutines; each callback sets only
            // its own flag.
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(
                res =>
                {
                    isFinishGetUser = true;

                    userModel = res;
                }, OnShowErrorPopup));

            //全カードの取得
            bool isFinishGetCard = false;

            StartCoroutine(AriesSingleton<CardModelRepository>.Instance.GetCardModelList(
                res =>
                {
                    isFinishGetCard = true;

                    this.cardModelList = res;
                }, OnShowErrorPopup));

            bool isGetCharacterModel = false;
            StartCoroutine(AriesSingleton<CharacterModelRepository>.Instance.GetCharacterModelList(
                data =>
                {
                    isGetCharacterModel = true;
                    characterModelList = data;
                }));

            // Continues only after user, cards and characters have all arrived.
            yield return new WaitUntil(() => (isFinishGetUser && isFinishGetCard && isGetCharacterModel));

            // 表示CardList情報の取得
            this.cardListExtensionModel = AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension(GetCardPageType(), GetObjectType(pageType));

            // Order matters: filtering first, then CheckDeckEditingAndBase flags deck cards and
            // finds baseCardModel, which UpdateCardModelList needs to put the base card first.
            FilterExcludeData();
            cardModelList = CheckDeckEditingAndBase();

            // Header部の初期化
            headerParts.SetRefineButtonToggleOn(cardListExtensionModel.isRefineButtonActive(GetCardPageType(), GetObjectType(pageType)));
            // The number-change toggle is on whenever the view type is anything other than Level.
            headerParts.SetNumberValueChangeButtonToggleOn(!(cardListExtensionModel.cardNumberViewType == CardNumberViewType.Level));
            headerParts.SetSortingValueView(
                (CardSortingType)cardListExtensionModel.sortingType,
                (CardOrderType)cardListExtensionModel.sortingOrderType);

            this.UpdateCardModelList(cardListExtensionModel);

            // Cost bar starts from the caller's deck cost, measured against the user's limit.
            cardCost.Initialize((deckCost), userModel.DeckCost);

            // A popup is shown only when SetupMiniTutorial returns data;
            // WhenMiniTutorialConversationFinished hides it again.
            var initData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.DeckEditTutorialSec);

            if (initData != null)
            {
                OnShowPopup<MiniTutorialPopupParts.InitData>("MiniTutorialPopupParts", initData, null);
            }
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        /// <summary>
        /// Narrows cardModelList to the cards this slot may take. It drops material and sell cards
        /// and swaps owned copies of editing-deck cards for the editing models, which go first. It
        /// then keeps only the page's card type, with extra detail-type rules for main weapons and
        /// main protectors.
        /// </summary>
        private void FilterExcludeData()
        {
            //合成素材と売却カードは除外する
            cardModelList = cardListControllerExtension.RefineByBlackCardTypeList(cardModelList, new List<CardType> { CardType.MergeMaterial, CardType.SkillMaterial, CardType.LimitBreakMaterial, CardType.SellMaterial });
            //所持不備でもあるしリクエスト通り除外します

            //編集可能なデッキのカードのみを除外する
            var currentEditingCardModelList = DeckDetailController.GetAllCurrentEditingCardModel();

            // Removes every card whose CardUniqueId matches a card from
            // GetAllCurrentEditingCardModel, then InsertRange puts those models at the front, so
            // each such card appears once, as the editing-deck model.
            this.cardModelList = cardModelList.Where(cardModel => !(currentEditingCardModelList.Any(model => (model.CardUniqueId == cardModel.CardUniqueId)))).ToList();
            cardModelList.InsertRange(0, currentEditingCardModelList);


            switch (pageType)
            {
                case PageType.DeckMainWeaponSelect:
                    cardModelList = cardListControllerExtension.RefineByWhiteCardTypeList(cardModelList, new List<CardType> { CardType.Weapon });
                    // Main weapons are further limited to the detail types that the character with
                    // characterMstId can use.
                    var characterModel = characterModelList.FirstOrDefault(model => model.CharacterMstId == characterMstId);
                    cardModelList = cardListControllerExtension.RefineByWhiteCardDetailTypeList(cardModelList, characterModel.GetAvailableCardDetailTypeList());
                    break;
                case PageType.DeckSubWeaponSelect:
                    titleText.text = SubWeaponTitle;
                    cardModelList = cardListControllerExtension.RefineByWhiteCardTypeList(cardModelList, new List<CardType> { CardType.Weapon });
                    break;
                case PageType.DeckMainProtectorSelect:
                    titleText.text = ProtectorTitle;
                    cardModelList = cardListControllerExtension.RefineByWhiteCardTypeList(cardModelList, new List<CardType> { CardType.Protector });
                    // cardPosition picks the protector part: 0 head, 1 breast, 2 arm, 3 foot; any
                    // other value keeps the arm default. Example: cardPosition 1 keeps only
                    // ProtectorBreast cards.
                    var cardDetailType = CardDetailType.ProtectorArm;
                    switch (cardPosition)
                    {
                        case 0:
                            cardDetailType = CardDetailType.ProtectorHead;
                            break;
                        case 1:
                            cardDetailType = CardDetailType.ProtectorBreast;
                            break;
                        case 2:
                            cardDetailType = CardDetailType.ProtectorArm;
                            break;
                        case 3:
                            cardDetailType = CardDetailType.ProtectorFoot;
                            break;
                    }
                    cardModelList = cardListControllerExtension.RefineByWhiteCardDetailTypeList(cardModelList, new List<CardDetailType> { cardDetailType });
                    break;
                // Sub pages filter by card type only, with no detail-type limit.
                case PageType.DeckSubProtectorSelect:
                    titleText.text = SubProtectorTitle;
                    cardModelList = cardListControllerExtension.RefineByWhiteCardTypeList(cardModelList, new List<CardType> { CardType.Protector });
                    break;
                case PageType.DeckMainArtSelect:
                    titleText.text = ArtTitle;
                    cardModelList = cardListControllerExtension.RefineByWhiteCardTypeList(cardModelList, new List<CardType> { CardType.Art });
                    break;
                case PageType.DeckSubArtSelect:
                    titleText.text = SubArtTitle;
                    cardModelList = cardListControllerExtension.RefineByWhiteCardTypeList(cardModelList, new List<CardType> { CardType.Art });
                    break;
            }
        }

        /// <summary>
        /// Sets IsCurrentDeck and IsBaseCard on each card and records the base card. A card counts
        /// as in the deck if its data id is in either the main or the sub slot list of the same
        /// equipment kind, so a weapon sitting in a sub slot is flagged on the main weapon page
        /// too.
        /// </summary>
        private List<CardModel> CheckDeckEditingAndBase()
        {
            // Select is lazy; the ToList at the end makes the flag updates run now and returns the
            // same card objects the lambda was given.
            return cardModelList.Select(
                cardModel =>
                {
                    // Starts empty, so a page type matching no case flags no card as in the deck.
                    IEnumerable<int> currentEditingCardDataIdEnumerable = new List<int>();

                    switch (pageType)
                    {
                        //武器関連
                        case PageType.DeckMainWeaponSelect:
                        case PageType.DeckSubWeaponSelect:
                            currentEditingCardDataIdEnumerable = currentEditingCardDataIdEnumerable
                                .Concat(DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon])
                                .Concat(DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon]);
                        break;
                        //防具
                        case PageType.DeckMainProtectorSelect:
                        case PageType.DeckSubProtectorSelect:
                            currentEditingCardDataIdEnumerable = currentEditingCardDataIdEnumerable
                                .Concat(DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector])
                                .Concat(DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector]);
                        break;
                        //夢魘
                        case PageType.DeckMainArtSelect:
                        case PageType.DeckSubArtSelect:
                            currentEditingCardDataIdEnumerable = currentEditingCardDataIdEnumerable
                                .Concat(DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainArt])
                                .Concat(DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.SubArt]);
                        break;
                    }

                    // Example: on a protector page, a card whose CardDataId is in the SubProtector
                    // list gets IsCurrentDeck true, and OnClickCard then ignores clicks on it.
                    cardModel.IsCurrentDeck = currentEditingCardDataIdEnumerable.Any(deckCardDataId => deckCardDataId == cardModel.CardDataId);

                    //選択中かチェック
                    if (cardModel.CardDataId == this.baseCardDataId)
                    {
                        // baseCardModel is assigned only here, from a card that survived
                        // filtering.
                        cardModel.IsBaseCard = true;

                        baseCardModel = cardModel;
                    }

                    return cardModel;
                }
            ).ToList();
        }

        /// <summary>
        /// Maps each page type one-to-one to the deck slot type sent back to deck detail;
        /// MainWeapon is the fallback.
        /// </summary>
        private DeckDetailModel.Type GetDeckDetailType()
        {
            var type = DeckDetailModel.Type.MainWeapon;
            switch (pageType)
            {
                case PageType.DeckMainWeaponSelect:
                    type = DeckDetailModel.Type.MainWeapon;
                    break;
                case PageType.DeckMainProtectorSelect:
                    type = DeckDetailModel.Type.MainProtector;
                    break;
                case PageType.DeckMainArtSelect:
                    type = DeckDetailModel.Type.MainArt;
                    break;
                case PageType.DeckSubWeaponSelect:
                    type = DeckDetailModel.Type.SubWeapon;
                    break;
                case PageType.DeckSubProtectorSelect:
                    type = DeckDetailModel.Type.SubProtector;
                    break;
                case PageType.DeckSubArtSelect:
                    type = DeckDetailModel.Type.SubArt;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Does nothing while any popup is open. Clicking the base card returns to deck detail with
        /// 0 as the new card; clicking a card already in the deck does nothing. Any other card gets
        /// a preview of stat, attribute and cost changes in the confirm popup, and the choice
        /// itself is finished through OnSelectComplete.
        /// </summary>
        public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            if (popupList.ActivePopupCount > 0)
            {
                return;
            }

            var deckType = GetDeckDetailType();

            // Example: with baseCardDataId 42, clicking card 42 gives reqCardDataId 0 and clicking
            // card 7 gives 7.
            int reqCardDataId = cardDataId == baseCardDataId ? 0 : cardDataId;

            if (reqCardDataId == 0)
            {
                //選択解除
                OnTransitionSceneStart<DeckDetailController>(AppDefine.SceneType.DeckDetail.ToString(), new DeckDetailController.InitialData(DeckDetailController.deckDataId, DeckDetailController.characterDataId, baseCardDataId, reqCardDataId, cardPosition, deckType), null, TransitionTime);
                return;
            }
            // Searches the filtered list, whose cards carry the IsCurrentDeck flags set in Start.
            var cardModel = GetCardModel(reqCardDataId, cardModelList);
            //既に編成済みのカードはここに来ないはず
            if (cardModel.IsCurrentDeck)
            {
                return;
            }

            //現在の編成情報に差分を追加
            var newDeckModel = DeckDetailController.GetCurrentEditingDeckModel(userModel);

            // With no base card every old stat is 0, so each diff equals the new card's full,
            // scaled stat.
            int attack = baseCardModel == null ? 0 : baseCardModel.Attack;
            int defence = baseCardModel == null ? 0 : baseCardModel.Defence;
            int magicAttack = baseCardModel == null ? 0 : baseCardModel.MagicAttack;
            int magicDefence = baseCardModel == null ? 0 : baseCardModel.MagicDefence;

            //サブ編成時は10%
            float per = IsSubDeckEdit() ? 0.1f : 1;
            // Each side is floored separately before subtracting. Example on a sub page: new
            // Attack 55 and base 46 give 5 − 4 = 1, while flooring the 0.9 difference would give
            // 0.
            newDeckModel.DiffAttack = Mathf.FloorToInt((per * cardModel.Attack)) - Mathf.FloorToInt((per * attack));
            newDeckModel.DiffDefence = Mathf.FloorToInt((per * cardModel.Defence)) - Mathf.FloorToInt((per * defence));
            newDeckModel.DiffMagicAttack = Mathf.FloorToInt((per * cardModel.MagicAttack)) - Mathf.FloorToInt((per * magicAttack));
            newDeckModel.DiffMagicDefence = Mathf.FloorToInt((per * cardModel.MagicDefence)) - Mathf.FloorToInt((per * magicDefence));

            // Attribute counts change only for main weapon and protector picks; sub pages and art
            // cards add 0 to every count.
            if (IsSubDeckEdit() || cardModel.CardType == CardType.Art)
            {
                newDeckModel.DiffFireCount = 0;
                newDeckModel.DiffWaterCount = 0;
                newDeckModel.DiffWindCount = 0;
            }
            else
            {
                // Each count is +1 if the new card has the attribute and −1 if the base card had
                // it. Example: replacing a Fire base with a Water card gives Fire −1, Water +1,
                // Wind 0.
                newDeckModel.DiffFireCount = (cardModel.Attribute == CardAttribute.Fire ? 1 : 0) - ((baseCardModel != null && baseCardModel.Attribute == CardAttribute.Fire) ? 1 : 0);
                newDeckModel.DiffWaterCount = (cardModel.Attribute == CardAttribute.Water ? 1 : 0) - ((baseCardModel != null && baseCardModel.Attribute == CardAttribute.Water) ? 1 : 0);
                newDeckModel.DiffWindCount = (cardModel.Attribute == CardAttribute.Wind ? 1 : 0) - ((baseCardModel != null && baseCardModel.Attribute == CardAttribute.Wind) ? 1 : 0);
            }

            // Total power is the sum of the four already-floored diffs.
            newDeckModel.DiffTotalPower = newDeckModel.DiffAttack + newDeckModel.DiffDefence + newDeckModel.DiffMagicAttack + newDeckModel.DiffMagicDefence;

            // Local copy, so the preview never changes the stored deckCost field.
            int deckCost = this.deckCost;

            // Sub slots leave the cost unchanged. Main slots swap costs: deckCost 30, base cost 5
            // and new cost 8 give 33.
            if (!IsSubDeckEdit())
            {
                if (baseCardModel != null)
                {
                    deckCost -= baseCardModel.DeckCost;
                }

                deckCost += cardModel.DeckCost;
            }
            // The popup gets the base card, the new card, the user's cost limit and the previewed
            // total.
            OnShowPopup<DeckStatusConfirmPopUpParts.InitialData>(
                "DeckStatusConfirmPopUpParts",
                new DeckStatusConfirmPopUpParts.InitialData(
                    newDeckModel,
                    baseCardModel,
                    cardModel,
                    userModel.DeckCost,
                    deckCost)
                    );
        }


        /// <summary>
        /// True for the three sub pages, which in OnClickCard scale stats by 0.1 and skip the
        /// attribute counts and the cost change.
        /// </summary>
        private bool IsSubDeckEdit()
        {
            return pageType == PageType.DeckSubWeaponSelect ||
              pageType == PageType.DeckSubProtectorSelect ||
              pageType == PageType.DeckSubArtSelect;
        }

        /// <summary>
        /// Sends the chosen card id back to deck detail with the same deck, character, base card,
        /// slot position and slot type that the deselect path in OnClickCard uses.
        /// </summary>
        public void OnSelectComplete(int cardDataId)
        {
            var deckType = GetDeckDetailType();
            OnTransitionSceneStart<DeckDetailController>(AppDefine.SceneType.DeckDetail.ToString(), new DeckDetailController.InitialData(DeckDetailController.deckDataId, DeckDetailController.characterDataId, baseCardDataId, cardDataId, cardPosition, deckType), null, TransitionTime);
        }

        /// <summary>
        /// Returns the first non-null card with the given data id, or null if none matches.
        /// </summary>
        private CardModel GetCardModel(int cardDataId, List<CardModel> cardModelList)
        {
            return cardModelList.Where(cardModel => (cardModel != null && cardModel.CardDataId == cardDataId)).FirstOrDefault();
        }

        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            deckEditingControllerExtension.PreTransitionSequence(sceneName, transitionSequence);
        }

        /// <summary>
        /// The three card-list popups get init data built from the main/sub kind and the object
        /// type, so each one edits the settings for this exact list; any other name goes to the
        /// base class.
        /// </summary>
        public override void OnShowPopup(string pagePopupName, Action action = null)
        {
            if (pagePopupName == "NumberValueChangePopupParts")
            {
                OnShowPopup<NumberValueChangePopupParts.InitData>(pagePopupName, new NumberValueChangePopupParts.InitData(GetCardPageType(), GetObjectType(pageType)));
            }
            else if (pagePopupName == "CardRefinePopupParts")
            {
                OnShowPopup<CardRefinePopupParts.InitData>(pagePopupName, new CardRefinePopupParts.InitData(GetCardPageType(), GetObjectType(pageType)));
            }
            else if (pagePopupName == "CardSortingPopupParts")
            {
                OnShowPopup<Alice.View.CardMerge.CardSortingPopupParts.InitData>(pagePopupName, new Alice.View.CardMerge.CardSortingPopupParts.InitData(GetCardPageType(), GetObjectType(pageType)));
            }
            else
            {
                base.OnShowPopup(pagePopupName);
            }
        }

        /// <summary>
        /// Main pages map to MainDeck and sub pages to SubDeck; the list settings and the refine
        /// toggle are keyed on this.
        /// </summary>
        private CardPageType GetCardPageType()
        {
            return (pageType == PageType.DeckMainWeaponSelect ||
                    pageType == PageType.DeckMainProtectorSelect ||
                    pageType == PageType.DeckMainArtSelect)
                    ? CardPageType.MainDeck : CardPageType.SubDeck;
        }

        /// <summary>
        /// Weapon, protector and art pages map to Weapon, Protector and NightMare, the same for
        /// main and sub; Weapon is the fallback.
        /// </summary>
        private CollectionObjectType GetObjectType(PageType pageType)
        {
            var objectType = CollectionObjectType.Weapon;
            if (pageType == PageType.DeckMainWeaponSelect)
            {
                objectType = CollectionObjectType.Weapon;
            }
            else if (pageType == PageType.DeckMainProtectorSelect)
            {
                objectType = CollectionObjectType.Protector;
            }
            else if (pageType == PageType.DeckMainArtSelect)
            {
                objectType = CollectionObjectType.NightMare;
            }
            else if (pageType == PageType.DeckSubWeaponSelect)
            {
                objectType = CollectionObjectType.Weapon;
            }
            else if (pageType == PageType.DeckSubProtectorSelect)
            {
                objectType = CollectionObjectType.Protector;
            }
            else if (pageType == PageType.DeckSubArtSelect)
            {
                objectType = CollectionObjectType.NightMare;
            }

            return objectType;
        }

        /// <summary>
        /// Reads the user's cap for the object kind from the user record; kinds not listed give 0.
        /// </summary>
        private int GetMaxCardNum(CollectionObjectType objectType)
        {
            var maxCardNum = 0;

            if (objectType == CollectionObjectType.Weapon)
            {
                maxCardNum = userModel.userDataRecord.maxCard;
            }
            else if (objectType == CollectionObjectType.Protector)
            {
                maxCardNum = userModel.userDataRecord.maxProtector;
            }
            else if (objectType == CollectionObjectType.NightMare)
            {
                maxCardNum = userModel.userDataRecord.maxNightMare;
            }
            else if (objectType == CollectionObjectType.Material)
            {
                maxCardNum = userModel.userDataRecord.maxOtherCard;
            }
            return maxCardNum;
        }

        /// <summary>
        /// Refines and sorts cardModelList with the given settings, moves the base card to index 0
        /// if it survived refining, and rebuilds the view. Each call starts from cardModelList, not
        /// from the last list shown.
        /// </summary>
        private void UpdateCardModelList(CardListExtensionModel model)
        {
            // Stored first so that OnEnable and the header updates in the OK callbacks read these
            // settings.
            this.cardListExtensionModel = model;
            List<CardModel> newCardModelList = GetComponent<ControllerExtension.Card.CardListControllerExtension>().RefineCardList(cardModelList, model);
            newCardModelList = GetComponent<ControllerExtension.Card.CardListControllerExtension>().SortingCardModelList(newCardModelList, model);

            if (baseCardModel != null)
            {
                // Example: sorted list [A, B, Base, C] becomes [Base, A, B, C]; if refining
                // removed the base card, the index is -1 and the order is kept.
                int baseCardIndex = newCardModelList.FindIndex(cardModel => (cardModel.CardDataId == this.baseCardModel.CardDataId));
                if (baseCardIndex >= 0)
                {
                    // This local hides the field but points to the list entry with the same data
                    // id.
                    var baseCardModel = newCardModelList[baseCardIndex];

                    newCardModelList.RemoveAt(baseCardIndex);
                    newCardModelList.Insert(0, baseCardModel);
                }
            }

            // Old views are cleared before SetCardList adds the new ones.
            cardViewList.ClearCard();
            GetComponent<ControllerExtension.Card.CardListControllerExtension>().SetCardList(cardViewList, newCardModelList, null, CardView.Type.DeckCardSelect, model.cardNumberViewType);
        }

        public void OnNumberValueChangeOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            // ヘッダーの状態更新
            headerParts.SetNumberValueChangeButtonToggleOn(!(cardListExtensionModel.cardNumberViewType == CardNumberViewType.Level));
        }

        public void OnRefineOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            // ヘッダーの状態更新
            headerParts.SetRefineButtonToggleOn(cardListExtensionModel.isRefineButtonActive(GetCardPageType(), GetObjectType(pageType)));
        }

        public void OnCardSortOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            // ヘッダーの状態更新
            headerParts.SetSortingValueView((CardSortingType)model.sortingType, (CardOrderType)model.sortingOrderType);
        }

        // 詳細ボタンの長押しでイベントが実行される
        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            //なにもない枠はここで弾かれます
            if (cardDataId == 0)
            {
                return;
            }
            // The card type check uses the repository lookup by master id, not the filtered list.
            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);
            //装備以外は詳細に飛ばないという要望があり、ここで蹴る
            if (cardModel.CardType != CardType.Weapon && cardModel.CardType != CardType.Protector && cardModel.CardType != CardType.Art)
            {
                return;
            }

            // Opens the detail screen additively; a protect change there updates the matching card
            // here and marks the list for a redraw in OnEnable.
            var initData = new Alice.Controller.Card.CardDetailController.InitialData()
            {
                cardMstId = cardMstId,
                cardDataId = cardDataId,
                isAdditive = true,
                onProtectChanged = (int id, bool isProtect) =>
                        {
                            // Changing the card inside cardModelList lets the next
                            // UpdateCardModelList show the new protect flag.
                            cardModelList.Find(model => model.CardDataId == id).IsProtect = isProtect;
                            isUpdateCardOnEnable = true;
                        }
            };
            OnAliveTransitionSceneStart<Alice.Controller.Card.CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), initData, TransitionTime);
        }

        /// <summary>
        /// Redraws only after the protect callback has set the flag, then clears it so later
        /// enables skip the redraw.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            if (this.isUpdateCardOnEnable)
            {
                UpdateCardModelList(this.cardListExtensionModel);
                this.isUpdateCardOnEnable = false;
            }
        }

        /// <summary>
        /// Closes the mini tutorial popup opened at the end of Start once its conversation ends.
        /// </summary>
        public void WhenMiniTutorialConversationFinished()
        {
            OnHidePopup(popupList.Popup);
        }
    }
}
