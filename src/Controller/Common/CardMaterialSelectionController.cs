/*
 * Lets the player pick material cards for one base card, either for a strengthening merge or for a
 * limit break, and then hands the chosen card data IDs to the merge or limit-break scene.
 * Initialize stores the incoming selection, the base card ID and the page type, and Start relies
 * on these being set before it runs. Start then loads the user and the card list in parallel,
 * filters the cards for the page type and builds the visible list. Clicks, the recommend button
 * and the filter, sort and number popups all change the shared selectedCardDataIdList or the
 * visible list, and then call UpdateStatusView to redraw the header and footer. OnComplete checks
 * gold and shows any needed confirmation before the scene transition.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Aries.Common;
using Alice.Model.Card;
using RenvaNix.Core.Common;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Card;
using Alice.View.CardMerge;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.ControllerExtension.Card;
using Alice.Util;
using Alice.Model;
using Alice.Util.Card;
using Alice.Model.Collection;
using Alice.EventHandler.Card;
using Alice.Model.User;
using System;
using Alice.Model.CardMerge;
using UnityEngine.EventSystems;
using Alice.EventHandler.CardMerge;
using Alice.Config;
using RenvaNix.Util;
using Alice.Controller.Card;
using Alice.Controller.CardMerge;
using Alice.Controller.LimitBreak;

namespace Alice.Controller.Common
{
    /// <summary>
    /// Handles card clicks and long presses, and the OK buttons of the refine, sort and
    /// number-display popups, all for the same card grid.
    /// </summary>
    public class CardMaterialSelectionController : BaseController,
        IEventSystemHandler,
        ITransitionInitialize,
        ICardViewClickEventHandler,
        ICardMaterialSelectionEventHandler,
        ICardRefineEventHandler,
        ICardSortEventHandler,
        INumberValueChangeEventHandler,
        ICardMergeSelectCompleteEventHandler
    {
        /// <summary>
        /// Passed in by the calling scene. The list is stored by reference, so later in-place
        /// changes such as OnReset's Clear act on this same list object.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            // 選択中のカードデータIDリスト
            public List<int> selectedCardDataIdList;
            // 強化合成・突破限界の対象のカードID
            public int baseCardDataId;
            // ページ種別
            public PageType pageType;

            /// <summary>
            /// Only the selection list is required. With the defaults, the base ID is 0 and the
            /// page is a weapon merge.
            /// </summary>
            public InitialData(
                List<int> selectedCardDataIdList,
                int baseCardDataId = 0,
                PageType pageType = PageType.MergeWeapon)
            {
                this.selectedCardDataIdList = selectedCardDataIdList;
                this.baseCardDataId = baseCardDataId;
                this.pageType = pageType;
            }
        }

        // ページ種別
        public enum PageType : int
        {
            /// <summary>
            /// The numeric order of these members matters, because Start casts this enum to the
            /// footer's PageType by its underlying int value.
            /// </summary>
            MergeWeapon,
            MergeProtector,
            MergeArt,
            LimitBreakWeapon,
            LimitBreakArt,
        }

        /// <summary>
        /// Caps merge selections in OnClickCard and recommendation size in OnRecommend. It is also
        /// the denominator shown in the header's count view.
        /// </summary>
        private const int MaxCardCount = 20;
        private const string MergeTitle = "選擇強化合成素材";
        private const string LimitBreakTitle = "選擇突破界限素材";
        private const string NoticeGoldShortage = "金幣不足。";
        private const string MergeNoticeLimitBreakable = "含有可進行突破界限的裝備。\n確定要進行合成嗎？";
        private const string MergeNoticeLimitBreaked = "素材選擇中包含已完成突破界限的裝備。\n確定要進行合成嗎？";
        private const string MergeNoticeRarity = "素材選擇中包含稀有度S以上的物品。\n確定要進行合成嗎？";
        private const string LimitBreakNoticeLimitBreaked = "素材選擇中包含已完成突破界限的裝備。\n確定要進行合成嗎？";
        private const string LimitBreakNoticeEvolved = "選擇了已完成進化的裝備。\n進化不會被繼承，確定要作為素材進行合成嗎？";
        private const string LimitBreakNoticeOverMaxCount = "您選擇了超過必要數量的突破界限素材。\n確定要進行合成嗎？";
        private const string MergeNoticeMaxLevelMaterial = "您選擇了無法進行強化的素材";

        // 強化合成・素材選択
        [SerializeField]
        private CardViewList cardViewList;
        // ページタイトル
        [SerializeField]
        private Text titleText;
        // 上部ボタン群
        [SerializeField]
        private BaseMaterialSelectionHeaderParts headerParts;
        // 下部ボタン群
        [SerializeField]
        private MaterialSelectionFooterParts materialSelectionFooterParts;

        /// <summary>
        /// Set by the Start coroutine. IsSufficientMoney and GetMaxCardNum read Gold and the card
        /// caps from it, so they need Start's load to have finished.
        /// </summary>
        private UserModel userModel;

        private int requiredMoneyPerCard;

        // 選択中のカードデータIDリスト
        private List<int> selectedCardDataIdList = new List<int>();
        // 除外カードを除いたカードModelのリスト
        private List<CardModel> refinedCardModelList = new List<CardModel>();
        // 強化合成・突破限界の対象のカードID
        private int baseCardDataId;
        /// <summary>
        /// Decides the title, the filters, the footer mode, the cost formula and which scene
        /// OnComplete and back navigation go to.
        /// </summary>
        private PageType pageType;
        private CollectionObjectType objectType;
        /// <summary>
        /// Current refine, sort and number-display settings. UpdateCardModelList replaces it each
        /// time a popup's OK button is pressed.
        /// </summary>
        private CardListExtensionModel cardListExtensionModel;
        private int deckDataId;
        private int characterDataId;
        private int characterMstId;
        private List<CharacterModel> characterModelList;
        /// <summary>
        /// After Start this holds only the cards left by RefineCardModelListForLimitBreak, with the
        /// base card removed. Every GetCardModel lookup searches this filtered list.
        /// </summary>
        private List<CardModel> cardModelList;
        /// <summary>
        /// Captured before cardModelList is filtered. Once filtering has run, the base card can no
        /// longer be found by GetCardModel.
        /// </summary>
        private CardModel baseCardModel;
        /// <summary>
        /// Set by the card detail scene's protect callback so that the next OnEnable rebuilds the
        /// grid with the changed protect flag.
        /// </summary>
        private bool isUpdateCardOnEnable;

        /// <summary>
        /// Input that is not an InitialData is ignored, and the fields keep their defaults: an
        /// empty selection, base ID 0 and the first page type.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null) return;
            selectedCardDataIdList = initialData.selectedCardDataIdList;
            baseCardDataId = initialData.baseCardDataId;
            pageType = initialData.pageType;
        }

        // 初回必ず呼ばれるタイミングで
        private IEnumerator Start()
        {
            // Blocks input with the transition mask while data loads. OnComplete later switches
            // the mask to the scene type.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            bool isFinishGetUser = false;
            userModel = null;
            // The two repository coroutines run at the same time. Each success callback sets its
            // own flag, and the wait below checks both flags.
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(
                res =>
                {
                    isFinishGetUser = true;
                    userModel = res;
                },
                OnShowErrorPopup));

            bool isFinishGetCard = false;
            StartCoroutine(AriesSingleton<CardModelRepository>.Instance.GetCardModelList(
                res =>
                {
                    isFinishGetCard = true;
                    cardModelList = res;
                },
                OnShowErrorPopup));

            // 他リソースのDL待ち
            yield return new WaitWhile(() => !isFinishGetUser || !isFinishGetCard);

            // 強化合成・突破限界の対象のカードModel取得
            baseCardModel = GetCardModel(baseCardDataId);

            objectType = GetObjectType(pageType);

            // Loads the saved list settings for this page and object type. They drive the header
            // toggles and the first grid build below.
            cardListExtensionModel = AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension(GetCardPageType(), objectType);

            // 突破合成拡張用のカードModelリスト加工
            cardModelList = RefineCardModelListForLimitBreak(cardModelList);

            // フッター部分の素材選択用ボタン
            if ((pageType == PageType.MergeWeapon || pageType == PageType.MergeProtector || pageType == PageType.MergeArt))
            {
                // Merge pages only, converted by numeric value through the cast.
                materialSelectionFooterParts.InitializeForCardMerge((MaterialSelectionFooterParts.PageType)pageType);
            }

            if (pageType == PageType.LimitBreakWeapon || pageType == PageType.LimitBreakArt)
            {
                materialSelectionFooterParts.InitializeMaterialSelectionDetailView();
                // Starts the footer with a cost of 0 and the base card's own limit-break count.
                // UpdateStatusView later replaces both with the real values.
                materialSelectionFooterParts.InitializeForLimitBreak(0, baseCardModel.LimitBreakCount);
            }

            // ヘッダー部分のボタンを初期化
            headerParts.SetRefineButtonToggleOn(cardListExtensionModel.isRefineButtonActive(GetCardPageType(), objectType));
            // The number-change toggle is on whenever the grid shows something other than the
            // level.
            headerParts.SetNumberValueChangeButtonToggleOn(!(cardListExtensionModel.cardNumberViewType == CardNumberViewType.Level));
            headerParts.SetSortingValueView((CardSortingType)cardListExtensionModel.sortingType, (CardOrderType)cardListExtensionModel.sortingOrderType);

            // Builds the grid and calls UpdateStatusView, so an incoming selection is reflected at
            // once.
            UpdateCardModelList(cardListExtensionModel);

            // Waiting one frame lets the grid finish building before the transition-in animation
            // starts.
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        /// <summary>
        /// Runs for all page types, not only limit break. It also sets the title text, and an
        /// unknown page type keeps the list and the title unchanged. Each case first keeps only the
        /// allowed card types, then drops disallowed detail types, and finally removes the base
        /// card itself.
        /// </summary>
        private List<CardModel> RefineCardModelListForLimitBreak(List<CardModel> cardModelList)
        {
            switch (pageType)
            {
                case PageType.MergeWeapon:
                    titleText.text = MergeTitle;
                    // Whitelist: keeps weapons and generic merge and skill materials.
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByWhiteCardTypeList(cardModelList, new List<CardType>()
                        {
                            CardType.Weapon, CardType.MergeMaterial, CardType.SkillMaterial
                        });
                    // Blacklist: removes materials meant for protectors or arts, even if the
                    // whitelist kept their types.
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByBlackCardDetailTypeList(cardModelList, new List<CardDetailType>()
                        {
                            CardDetailType.ProtectorMergeMaterial, CardDetailType.ArtMergeMaterial, CardDetailType.ProtectorSkillMergeMaterial
                        });
                    // 武器の最大レベルは武器もしくはマージ素材は不可能
                    if (baseCardModel.IsMaxLevel())
                    {
                        cardModelList = GetComponent<CardListControllerExtension>().RefineByBlackCardDetailTypeList(cardModelList, new List<CardDetailType>()
                        {
                            CardDetailType.WeaponMergeMaterial,
                        });
                    }
                    // 選択中対象は除く
                    return cardModelList.Where(model => model.CardDataId != baseCardDataId).ToList();

                // Mirrors the weapon case for protectors, blocking the weapon, art and skill merge
                // materials.
                case PageType.MergeProtector:
                    titleText.text = MergeTitle;
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByWhiteCardTypeList(cardModelList, new List<CardType>()
                        {
                            CardType.Protector, CardType.MergeMaterial, CardType.SkillMaterial
                        });
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByBlackCardDetailTypeList(cardModelList, new List<CardDetailType>()
                        {
                            CardDetailType.WeaponMergeMaterial, CardDetailType.ArtMergeMaterial, CardDetailType.FrontSkillMergeMaterial, CardDetailType.QuestSkillMergeMaterial, CardDetailType.AutoSkillMergeMaterial
                        });
                    // プロテクターの最大レベルはプロテクターマージ素材は不可能
                    if (baseCardModel.IsMaxLevel())
                    {
                        cardModelList = GetComponent<CardListControllerExtension>().RefineByBlackCardDetailTypeList(cardModelList, new List<CardDetailType>()
                        {
                            CardDetailType.ProtectorMergeMaterial,
                        });
                    }
                    // 選択中対象は除く
                    return cardModelList.Where(model => model.CardDataId != baseCardDataId).ToList();

                // Unlike the weapon and protector cases, there is no extra exclusion here when the
                // base card is at max level.
                case PageType.MergeArt:
                    titleText.text = MergeTitle;
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByWhiteCardTypeList(cardModelList, new List<CardType>()
                        {
                            CardType.Art, CardType.MergeMaterial, CardType.SkillMaterial
                        });
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByBlackCardDetailTypeList(cardModelList, new List<CardDetailType>()
                        {
                            CardDetailType.WeaponMergeMaterial, CardDetailType.ProtectorMergeMaterial, CardDetailType.FrontSkillMergeMaterial, CardDetailType.QuestSkillMergeMaterial, CardDetailType.AutoSkillMergeMaterial, CardDetailType.ProtectorSkillMergeMaterial
                        });
                    // 選択中対象は除く
                    return cardModelList.Where(model => model.CardDataId != baseCardDataId).ToList();

                // Keeps weapons and limit-break materials, but drops art limit-break materials.
                case PageType.LimitBreakWeapon:
                    titleText.text = LimitBreakTitle;
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByWhiteCardTypeList(cardModelList, new List<CardType>()
                        {
                            CardType.Weapon, CardType.LimitBreakMaterial
                        });
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByBlackCardDetailTypeList(cardModelList, new List<CardDetailType>()
                        {
                            CardDetailType.ArtLimitBreakMaterial
                        });
                    // 限界突破は同名カードは不可能
                    cardModelList = cardModelList.Where(cardModel =>
                        (cardModel.CardType != CardType.Weapon)
                        || (cardModel.CardUniqueId == baseCardModel.CardUniqueId)).ToList();
                    // 選択中対象は除く
                    cardModelList = cardModelList.Where(model => model.CardDataId != baseCardDataId).ToList();
                    // Limit-break materials are kept only when their Rarity equals the base's
                    // OriginalRarity. For example, with an OriginalRarity of 3, only rarity-3
                    // materials stay, while the weapons kept above pass whatever their rarity.
                    return cardModelList.Where(cardModel =>
                         !((cardModel.CardType == CardType.LimitBreakMaterial)
                         && !(cardModel.Rarity == baseCardModel.OriginalRarity))).ToList();

                // Same pipeline as the weapon case, with the roles of weapon and art swapped.
                case PageType.LimitBreakArt:
                    titleText.text = LimitBreakTitle;
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByWhiteCardTypeList(cardModelList, new List<CardType>()
                        {
                            CardType.Art, CardType.LimitBreakMaterial
                        });
                    cardModelList = GetComponent<CardListControllerExtension>().RefineByBlackCardDetailTypeList(cardModelList, new List<CardDetailType>()
                        {
                            CardDetailType.WeaponLimitBreakMaterial
                        });
                    // 限界突破は同名カードは不可能
                    cardModelList = cardModelList.Where(cardModel =>
                        (cardModel.CardType != CardType.Art)
                        || (cardModel.CardUniqueId == baseCardModel.CardUniqueId)).ToList();
                    // 選択中対象は除く
                    cardModelList = cardModelList.Where(model => model.CardDataId != baseCardDataId).ToList();
                    return cardModelList.Where(cardModel =>
                         !((cardModel.CardType == CardType.LimitBreakMaterial)
                         && !(cardModel.Rarity == baseCardModel.OriginalRarity))).ToList();

                default:
                    return cardModelList;
            }
        }

        /// <summary>
        /// Toggles one card in the selection and then refreshes the status. The model is looked up
        /// in the filtered cardModelList, so the clicked ID is expected to come from the displayed
        /// grid.
        /// </summary>
        public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            var model = GetCardModel(cardDataId);
            // 装備中・守護獣はここでは選択させない
            if (model.IsDeck || model.IsProtect)
            {
                return;
            }

            // 同じのカードをもう一度押したら選択取り消し
            if (selectedCardDataIdList.Contains(cardDataId))
            {
                selectedCardDataIdList.Remove(cardDataId);
                UpdateStatusView();
                return;
            }
            if (pageType == PageType.MergeWeapon || pageType == PageType.MergeProtector || pageType == PageType.MergeArt)
            {
                // 強化合成素材は20枚まで
                if (selectedCardDataIdList.Count >= MaxCardCount)
                {
                    return;
                }
            }
            if (pageType == PageType.LimitBreakWeapon || pageType == PageType.LimitBreakArt)
            {
                // ベースを含めた限界突破回数の合計が4回超過する場合は不可
                var sum = CalcLimitBreakSum();
                // At 4 or more, new materials are refused for limit break. Deselecting still
                // works, because that path returned earlier.
                if (sum >= 4)
                {
                    return;
                }
                // 必要数を超える場合は確認ポップアップを表示する
                if (sum + model.LimitBreakCount > 4)
                {
                    OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(
                        LimitBreakNoticeOverMaxCount, () =>
                        {
                            // Adds the card only when the player confirms. The callback runs later
                            // and does not re-check the count.
                            selectedCardDataIdList.Add(cardDataId);
                            UpdateStatusView();
                        }, () => { }), null);
                    return;
                }
            }

            selectedCardDataIdList.Add(cardDataId);
            UpdateStatusView();
        }

        /// <summary>
        /// A long press opens details instead of selecting. The model comes from the repository by
        /// master ID, not from this controller's list.
        /// </summary>
        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // A card master ID of 0 is ignored and opens nothing.
            if (cardMstId == 0)
            {
                return;
            }

            var model = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);

            if (model.CardType == CardType.Weapon || model.CardType == CardType.Protector || model.CardType == CardType.Art)
            {
                // Equipment opens the full card detail scene additively on top of this one. Any
                // other card type gets the lighter object-detail popup.
                CardDetailController.InitialData data = new CardDetailController.InitialData
                {
                    cardMstId = cardMstId,
                    cardDataId = cardDataId,
                    isAdditive = true,
                    onProtectChanged = (id, isProtect) =>
                    {
                        // 守護獣フラグはここでContollerで管理してるデータを直接更新
                        cardModelList.Find(model1 => model1.CardDataId == id).IsProtect = isProtect;
                        isUpdateCardOnEnable = true;
                    }
                };
                OnAliveTransitionSceneStart<CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), data, TransitionTime);
            }
            else
            {
                OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitData
                {
                    cardModel = model
                }, null);
            }
        }

        // 追加で行われる初期処理(Startの後に行われるので、Startで行ってはいけない処理)
        protected override void OnEnable()
        {
            base.OnEnable();

            // On the first enable the flag is false, so Start does the initial build. After
            // returning from card detail, the grid is rebuilt only if the protect flag changed.
            if (isUpdateCardOnEnable)
            {
                UpdateCardModelList(cardListExtensionModel);
                isUpdateCardOnEnable = false;
            }
        }

        /// <summary>
        /// 限界突破の回数を計算
        /// </summary>
        /// <returns></returns>
        private int CalcLimitBreakSum()
        {
            var listCardModel = GetSelectedCardModelList();
            // ベース＋素材を足す
            var sum = baseCardModel.LimitBreakCount + listCardModel.Sum(model => model.LimitBreakCount + 1);
            return sum;
        }

        // 必要なコストを満たすかどうか
        private bool IsSufficientMoney()
        {
            // Compares against the cost computed from the current selection. With nothing
            // selected, both cost formulas give 0.
            return userModel.Gold >= GetRequiredMoney();
        }

        /// <summary>
        /// Redraws everything that depends on the selection: the badges on the grid, the cost, the
        /// medal total, the merge preview or limit-break count, the header count and the confirm
        /// button.
        /// </summary>
        private void UpdateStatusView()
        {
            cardViewList.SetCountValueView(selectedCardDataIdList);

            var selectedMoney = GetRequiredMoney();
            // ペルノーの合計を算出
            var selectedCardModelList = AriesSingleton<CardModelRepository>.Instance.GetCardModelItrByCardDataIdList(selectedCardDataIdList).ToList();
            var sumMedalValue = 0;
            foreach (var cardModel in selectedCardModelList)
            {
                sumMedalValue += cardModel.MedalCount;
            }

            if ((pageType == PageType.MergeWeapon || pageType == PageType.MergeProtector || pageType == PageType.MergeArt))
            {
                // Builds a preview of the merge result from the base and the materials for the
                // footer. Merge pages only.
                var cardPreMergeDataModel = AriesSingleton<CardPreMergeDataModelRepository>.Instance.CreateCardPreMergeDataModel(baseCardModel, selectedCardModelList);
                materialSelectionFooterParts.SetPreMergeData(baseCardModel, cardPreMergeDataModel);
                materialSelectionFooterParts.SetMoneyValueText(selectedMoney);
            }
            else if (pageType == PageType.LimitBreakWeapon ||
                pageType == PageType.LimitBreakArt)
            {
                // Limit break reuses the footer initializer to redraw both the cost and the
                // current limit-break sum.
                materialSelectionFooterParts.InitializeForLimitBreak(selectedMoney, CalcLimitBreakSum());
            }

            materialSelectionFooterParts.SetMedalCountValueText(sumMedalValue);
            headerParts.SetMaterialCountValueView(selectedCardDataIdList.Count, MaxCardCount);
            // The confirm button is enabled only while at least one card is selected.
            materialSelectionFooterParts.SetCardMergeButton(selectedCardDataIdList.Count > 0);
        }

        /// <summary>
        /// 初期状態に戻す
        /// </summary>
        public void OnReset()
        {
            // Empties the list in place. That object is the one received in Initialize unless
            // OnRecommend or OnRefineOkButtonClicked has replaced it.
            selectedCardDataIdList.Clear();
            UpdateStatusView();
        }

        /// <summary>
        /// 推奨素材選択
        /// </summary>
        public void OnRecommend()
        {
            IEnumerable<CardModel> classOverCardModelList = new List<CardModel>();
            IEnumerable<CardModel> sameClassCardModelList = new List<CardModel>();
            switch (pageType)
            {
                // レアリティの高い順で探す
                case PageType.MergeWeapon:
                    // Dedicated merge materials, highest rarity first. They are tried before any
                    // equipment.
                    classOverCardModelList = cardModelList.Where(cardModel => cardModel.CardDetailType == CardDetailType.WeaponMergeMaterial)
                        .OrderByDescending(model => model.Rarity);
                    // Low-rarity, level-1 weapons that are neither equipped nor protected, lowest
                    // rarity first. A weapon with the same master ID as the base is allowed only
                    // when the base is at its max limit-break count.
                    sameClassCardModelList = cardModelList.Where(cardModel => cardModel.CardType == CardType.Weapon && cardModel.Rarity <= 3 && cardModel.Level == 1 && !cardModel.IsDeck && !cardModel.IsProtect)
                        .Where(cardModel => cardModel.CardMstId != baseCardModel.CardMstId || (baseCardModel.IsMaxLimitBreakCount() && cardModel.CardMstId == baseCardModel.CardMstId))
                        .OrderBy(model => model.Rarity);
                    break;
                case PageType.MergeProtector:
                    classOverCardModelList = cardModelList.Where(cardModel => cardModel.CardDetailType == CardDetailType.ProtectorMergeMaterial)
                        .OrderByDescending(model => model.Rarity);
                    // Unlike weapons and arts, there is no same-master-ID exclusion here.
                    sameClassCardModelList = cardModelList.Where(cardModel => cardModel.CardType == CardType.Protector && cardModel.Rarity <= 3 && cardModel.Level == 1 && !cardModel.IsDeck && !cardModel.IsProtect)
                        .OrderBy(model => model.Rarity);
                    break;
                case PageType.MergeArt:
                    classOverCardModelList = cardModelList.Where(cardModel => cardModel.CardDetailType == CardDetailType.ArtMergeMaterial)
                        .OrderByDescending(model => model.Rarity);
                    sameClassCardModelList = cardModelList.Where(cardModel => cardModel.CardType == CardType.Art && cardModel.Rarity <= 3 && cardModel.Level == 1 && !cardModel.IsDeck && !cardModel.IsProtect)
                        .Where(cardModel => cardModel.CardMstId != baseCardModel.CardMstId || (baseCardModel.IsMaxLimitBreakCount() && cardModel.CardMstId == baseCardModel.CardMstId))
                        .OrderBy(model => model.Rarity);
                    break;
            }
            // Materials come first, then equipment. Only cards that are currently visible after
            // refining are eligible, and at most 20 are taken.
            var newSelectedList = classOverCardModelList.Concat(sameClassCardModelList).Where(cardModel => refinedCardModelList.Contains(cardModel)).Take(MaxCardCount);

            // Cards are added one by one until the total MaterialMergeExp reaches what the base
            // needs for max level. For example, a need of 1000 with cards worth 600, 300 and 200
            // stops at the third card with a total of 1100.
            var maxLevelupExp = CalcCardMergeUtil.GetMaxLevelExp(baseCardModel);
            int getExp = 0;
            int count = 0;
            foreach (var cardModel in newSelectedList)
            {
                getExp += cardModel.cardMstModel.MaterialMergeExp;
                count++;
                // If the total never reaches the need, count ends as the number of candidates and
                // all of them are selected.
                if (getExp >= maxLevelupExp)
                {
                    // Hands the chosen prefix to RefineRecommandation, which may swap the last
                    // card for a cheaper one that still reaches the need.
                    newSelectedList = RefineRecommandation(maxLevelupExp, getExp, newSelectedList.Take(count), classOverCardModelList);
                    break;
                }
            }
            // Replaces the list object outright, so the list passed in through Initialize is no
            // longer the one being changed.
            selectedCardDataIdList = newSelectedList.Take(count).Select(cardModel => cardModel.CardDataId).ToList();

            UpdateStatusView();
        }

        /// <summary>
        /// Tries to swap the last recommended card for a lower-rarity merge material that still
        /// reaches maxLevelupExp. The length of the list never changes.
        /// </summary>
        private IEnumerable<CardModel> RefineRecommandation(int maxLevelupExp, int getExp, IEnumerable<CardModel> tmpCardModelList, IEnumerable<CardModel> firstCardModelList)
        {
            // より良いものがない場合immediately return
            if (maxLevelupExp == getExp || CollectionUtil.IsNullOrEmpty(tmpCardModelList) || CollectionUtil.IsNullOrEmpty(firstCardModelList))
            {
                return tmpCardModelList;
            }
            // 武器・プロテクター・アートがすでに入っているなら入れ替えない
            foreach (var model in tmpCardModelList.ToList())
            {
                // The swap is attempted only when every recommended card is a merge material.
                if (!model.IsMergeMaterial())
                {
                    return tmpCardModelList;
                }
            }


            // Candidates are limited again to the cards shown after refining, as in OnRecommend.
            firstCardModelList = firstCardModelList.Where(cardModel => refinedCardModelList.Contains(cardModel));
            if (CollectionUtil.IsNullOrEmpty(firstCardModelList))
            {
                return tmpCardModelList;
            }

            // The exp of all picks except the last. For example, a total of 1100 whose last pick
            // is worth 200 leaves 900, so a replacement needs 100 or more.
            var tmpGetEx = getExp - tmpCardModelList.Last().cardMstModel.MaterialMergeExp;
            var lastRarity = tmpCardModelList.Last().Rarity;
            // 稀有度が低い順に、選択してないもの+tmpGetEx>=maxLevelupExpなものを探す
            foreach (var cardModel in firstCardModelList.Reverse())
            {
                if (tmpGetEx + cardModel.cardMstModel.MaterialMergeExp >= maxLevelupExp)
                {
                    // Only a strictly lower rarity replaces the last pick. The first candidate
                    // that meets both tests wins.
                    if (cardModel.Rarity < lastRarity)
                    {
                        var cardList = tmpCardModelList.ToList();
                        // Overwrites the final position in a copied list and leaves the rest of
                        // the order unchanged.
                        cardList[tmpCardModelList.Count() - 1] = cardModel;
                        tmpCardModelList = cardList.AsEnumerable();
                        break;
                    }
                }
            }
            return tmpCardModelList;
        }

        /// <summary>
        /// 確定
        /// </summary>
        public void OnComplete()
        {
            // スタート時はタップエフェクトを出さないようにしてるので、元に戻す
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            // 所持コストに満たない場合は返却
            if (!IsSufficientMoney())
            {
                // If gold is short, the player is told and the whole selection is cleared. The
                // scene mask is then lifted so input works again.
                OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(NoticeGoldShortage, null, null), null);
                OnReset();
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                return;
            }

            var selectedCardModelList = GetSelectedCardModelList();
            switch (pageType)
            {
                case PageType.MergeWeapon:
                case PageType.MergeProtector:
                case PageType.MergeArt:

                    // 強化素材に限界突破可能の装備/完了している装備があるかどうか
                    if (baseCardModel.IsMaxLevel())
                    {
                        // 最大レベルにしたいのにMAXレベルがmaterialにある場合
                        if (selectedCardModelList.Any(cardModel => cardModel.CardDetailType == CardDetailType.WeaponMergeMaterial || cardModel.CardDetailType == CardDetailType.ProtectorMergeMaterial || cardModel.CardDetailType == CardDetailType.ArtMergeMaterial))
                        {
                            OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(MergeNoticeMaxLevelMaterial,
                                () =>
                                {
                                    // Do nothing.
                                },
                                () =>
                                {
                                    // Do nothing.
                                }), null);
                            OnReset();
                            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                            break;
                        }
                    }
                    // These checks are ordered by priority, and only the first one that matches
                    // shows its confirmation. Sharing the base's CardUniqueId is checked first,
                    // and protectors are exempt from it and from the limit-break check below.
                    if (selectedCardModelList.Any(cardModel => cardModel.CardUniqueId == baseCardModel.CardUniqueId && cardModel.CardType != CardType.Protector))
                    {
                        OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(MergeNoticeLimitBreakable,
                            () =>
                            {
                                TransitionToCardMergeTop();
                            },
                            () =>
                            {
                                // Do nothing.
                            }), null);
                    }
                    else if (selectedCardModelList.Any(cardModel => cardModel.LimitBreakCount > 0 && cardModel.CardType != CardType.Protector))
                    {
                        OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(MergeNoticeLimitBreaked,
                            () =>
                            {
                                TransitionToCardMergeTop();
                            },
                            () =>
                            {
                                // Do nothing.
                            }), null);
                    }
                    else if (selectedCardModelList.Any(cardModel => cardModel.Rarity >= 4))
                    {
                        OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(MergeNoticeRarity,
                            () =>
                            {
                                TransitionToCardMergeTop();
                            },
                            () =>
                            {
                                // Do nothing.
                            }), null);
                    }
                    else
                    {
                        // No warnings apply, so the selection goes straight to the merge scene.
                        TransitionToCardMergeTop();
                    }
                    break;
                case PageType.LimitBreakWeapon:
                case PageType.LimitBreakArt:

                    // Evolved materials are warned about before limit-broken ones. Only one popup
                    // is shown.
                    if (selectedCardModelList.Any(cardModel => cardModel.EvolutionLevel > 0))
                    {
                        OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(LimitBreakNoticeEvolved,
                            () =>
                            {
                                TransitionToLimitBreakTop();
                            },
                            () =>
                            {
                                // Do nothing.
                            }), null);
                    }
                    else if (selectedCardModelList.Any(cardModel => cardModel.LimitBreakCount > 0))
                    {
                        OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(LimitBreakNoticeLimitBreaked,
                            () =>
                            {
                                TransitionToLimitBreakTop();
                            },
                            () =>
                            {
                                // Do nothing.
                            }), null);
                    }
                    else
                    {
                        TransitionToLimitBreakTop();
                    }
                    break;
                default:
                    // An unknown page type cannot transition anywhere, so the mask is lifted and
                    // the error is only logged.
                    Debug.LogError("不正なページタイプです");
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                    break;
            }
        }

        /// <summary>
        /// Going back clears the selection first, so the merge or limit-break scene receives an
        /// empty list and not the current picks.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            OnReset();

            switch (pageType)
            {
                case PageType.MergeWeapon:
                case PageType.MergeProtector:
                case PageType.MergeArt:
                    TransitionToCardMergeTop();
                    break;
                case PageType.LimitBreakWeapon:
                case PageType.LimitBreakArt:
                    TransitionToLimitBreakTop();
                    break;
                default:
                    base.OnTransitionSceneBackStart(isAdditive);
                    break;
            }
        }

        private void TransitionToCardMergeTop()
        {
            // Passes the live selection list object to the merge scene.
            OnTransitionSceneStart<CardMergeController>(AppDefine.SceneType.CardMerge.ToString(), new CardMergeController.InitialData(selectedCardDataIdList), null, TransitionTime);
        }

        private void TransitionToLimitBreakTop()
        {
            // Passes the live selection list object to the limit-break scene.
            OnTransitionSceneStart<LimitBreakController>(AppDefine.SceneType.LimitBreak.ToString(), new LimitBreakController.InitialData(selectedCardDataIdList), null, TransitionTime);
        }

        /// <summary>
        /// 必要コストを算出
        /// </summary>
        /// <returns></returns>
        private int GetRequiredMoney()
        {
            var selectedCardModelList = GetSelectedCardModelList();
            switch (pageType)
            {
                case PageType.MergeWeapon:
                case PageType.MergeProtector:
                case PageType.MergeArt:
                    // Merge cost is the base card's BaseMergeCost times the number of materials.
                    // For example, a cost of 100 with 5 materials gives 500.
                    return baseCardModel.BaseMergeCost * selectedCardDataIdList.Count;

                case PageType.LimitBreakWeapon:
                case PageType.LimitBreakArt:
                    // Limit-break cost is the sum of each material's own BaseLimitBreakCost,
                    // independent of the base card.
                    var limitBreakCost = selectedCardModelList.Sum(cardModel => cardModel.BaseLimitBreakCost);
                    // 限界突破の素材が一つも選択されてない場合は必要コストが0
                    return selectedCardModelList.Count() == 0 ? 0 : limitBreakCost;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 選択されたカードのModelリストを取得
        /// </summary>
        private List<CardModel> GetSelectedCardModelList()
        {
            // IDs that are not in the filtered cardModelList map to null entries.
            return selectedCardDataIdList.Select(selectedCardDataId => GetCardModel(selectedCardDataId)).ToList();
        }

        /// <summary>
        /// カードModelを取得
        /// </summary>
        /// <returns></returns>
        private CardModel GetCardModel(int cardDataId)
        {
            // Returns null when there is no match, which includes the base card once Start has
            // filtered the list.
            return cardModelList.FirstOrDefault(cardModel => cardModel.CardDataId == cardDataId);
        }


        #region ポップアップ系の処理

        /// <summary>
        /// The three list-setting popups get InitData built from the current page and object type.
        /// Any other name is passed to the base class with a null action, so the action argument is
        /// not used.
        /// </summary>
        public override void OnShowPopup(string pagePopupName, Action action)
        {
            switch (pagePopupName)
            {
                case "NumberValueChangePopupParts":
                    OnShowPopup(pagePopupName, new NumberValueChangePopupParts.InitData(GetCardPageType(), GetObjectType(pageType)), null);
                    break;
                case "CardRefinePopupParts":
                    OnShowPopup(pagePopupName, new CardRefinePopupParts.InitData(GetCardPageType(), GetObjectType(pageType)), null);
                    break;
                case "CardSortingPopupParts":
                    OnShowPopup(pagePopupName, new Alice.View.CardMerge.CardSortingPopupParts.InitData(GetCardPageType(), GetObjectType(pageType)), null);
                    break;
                default:
                    base.OnShowPopup(pagePopupName, null);
                    break;
            }
        }

        #endregion

        #region ポップアップで利用する処理

        /// <summary>
        /// Art pages map to NightMare. Any value not listed falls back to Weapon.
        /// </summary>
        private CollectionObjectType GetObjectType(PageType pageType)
        {
            var objectType = CollectionObjectType.Weapon;
            switch (pageType)
            {
                case PageType.MergeWeapon:
                    objectType = CollectionObjectType.Weapon;
                    break;
                case PageType.MergeProtector:
                    objectType = CollectionObjectType.Protector;
                    break;
                case PageType.MergeArt:
                    objectType = CollectionObjectType.NightMare;
                    break;
                case PageType.LimitBreakWeapon:
                    objectType = CollectionObjectType.Weapon;
                    break;
                case PageType.LimitBreakArt:
                    objectType = CollectionObjectType.NightMare;
                    break;
            }
            return objectType;
        }

        /// <summary>
        /// Merge pages use the merge-material page settings. Anything else, including unknown
        /// values, uses the limit-break settings.
        /// </summary>
        private CardPageType GetCardPageType()
        {
            switch (pageType)
            {
                case PageType.MergeWeapon:
                case PageType.MergeProtector:
                case PageType.MergeArt:
                    return CardPageType.MergeMaterial;

                case PageType.LimitBreakWeapon:
                case PageType.LimitBreakArt:
                    return CardPageType.LimitBreakMaterial;
            }
            return CardPageType.LimitBreakMaterial;
        }

        /// <summary>
        /// Reads the owned-card cap for the object type from the loaded user record. Types not
        /// listed return 0.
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
        /// Rebuilds the visible grid from cardModelList by refining, then sorting, then redrawing.
        /// The selection is not pruned here, so cards hidden by a new filter stay selected unless
        /// the caller removes them.
        /// </summary>
        private void UpdateCardModelList(CardListExtensionModel model)
        {
            cardListExtensionModel = model;

            // Always starts from the full filtered list, not the previous refined list, so
            // loosening a filter brings cards back.
            refinedCardModelList = GetComponent<CardListControllerExtension>().RefineCardList(cardModelList, model);
            refinedCardModelList = GetComponent<CardListControllerExtension>().SortingCardModelList(refinedCardModelList, model);
            cardViewList.ClearCard();
            GetComponent<CardListControllerExtension>().SetCardList(cardViewList, refinedCardModelList, null, CardView.Type.CardMergeMaterialSelect, model.cardNumberViewType, null);

            // 強化合成では素材選択では素材選択数を表示する
            if (pageType == PageType.MergeWeapon || pageType == PageType.MergeProtector || pageType == PageType.MergeArt)
            {
                // The material count is shown only on merge pages. Limit break shows its progress
                // in the footer instead.
                headerParts.SetActiveMaterialCountValueView(true);
            }
            else
            {
                headerParts.SetActiveMaterialCountValueView(false);
            }

            UpdateStatusView();
        }

        public void OnNumberValueChangeOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            // Reads the setting just stored by UpdateCardModelList. The toggle is on unless the
            // grid shows levels.
            headerParts.SetNumberValueChangeButtonToggleOn(!(cardListExtensionModel.cardNumberViewType == CardNumberViewType.Level));

        }

        public void OnRefineOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);

            // 絞り込み後に残っていなかったカードはの選択状態を取り消す
            selectedCardDataIdList = selectedCardDataIdList.Where(cardDataId => refinedCardModelList.Any(cardModel => cardModel.CardDataId == cardDataId)).ToList();

            // Runs a second time after the pruning, so the cost and count match the pruned
            // selection.
            UpdateStatusView();
            headerParts.SetRefineButtonToggleOn(cardListExtensionModel.isRefineButtonActive(GetCardPageType(), GetObjectType(pageType)));
        }

        public void OnCardSortOkButtonClicked(CardListExtensionModel model)
        {
            UpdateCardModelList(model);
            // Shows the sort key and order that were just applied in the header.
            headerParts.SetSortingValueView((CardSortingType)model.sortingType, (CardOrderType)model.sortingOrderType);
        }

        #endregion
    }
}
