/*
 * Runs the card sale screen: it loads the user's data and owned cards, shows them per category
 * tab, lets the player pick up to 20 cards, totals the gold and items the sale would give, and
 * sends the sale. Start fetches user data and cards in parallel and waits for both before filling
 * the view, applying the first tab and starting the transition in. Every selection change goes
 * through UpdateStatusView, which recomputes the payout and refreshes the footer, so
 * selectedCardDataIdList and giftItemList stay in step. Tab changes, sort or filter confirmation
 * and the reload after a sale all run OnClickCategoryTab, which clears the selection and reapplies
 * the list settings for the current tab. Taps and presses on cards are ignored while any popup is
 * open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Controller;
using Alice.Controller.CardMerge;
using Alice.EventHandler.CardSale;
using Alice.EventHandler.Common;
using Alice.EventHandler.Card;
using Alice.Model.Card;
using Alice.Model.Collection;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Card;
using Alice.Net.Http.User;
using Alice.View.CardSale;
using Alice.View.CardMerge;
using Alice.View.Common;
using Alice.View.Card;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.Controller.Common
{
    public class CardSaleController : BaseController,
        ICardSaleCategoryTabEventHandler,
        ICardSaleRecommendEventHandler,
        ICardSaleSellConfirmEventHandler,
        IResetSelectCardEventHandler,
        ICardRefineEventHandler,
        ICardSaleOnEventHandler,
        ICardSortEventHandler,
        ICardViewClickEventHandler,
        ICardViewPressEventHandler,
        INumberValueChangeEventHandler,
        IPopupShowEventHandler
    {
        /// <summary>
        /// Key under which CalculateAcquireItems stores the summed gold, kept apart from the item
        /// ids that cards give.
        /// </summary>
        private const int GoldItemId = 9999;
        /// <summary>
        /// A gold total at or above this shows a warning popup in UpdateStatusView; the selection
        /// itself is kept.
        /// </summary>
        private const int GoldMaxValue = 1000000000;

        [SerializeField] CardSaleHeaderParts cardSaleHeaderParts;
        [SerializeField] CardSaleFooterParts cardSaleFooterParts;
        [SerializeField] CardSaleFooterButtonParts cardSaleFooterButtonParts;
        [SerializeField] CardSaleMainView mainView;

        /// <summary>
        /// Filled in Start before any tab is shown; GetMaxCardNum reads its per-type caps.
        /// </summary>
        UserModel userModel;

        /// <summary>
        /// Item id to amount the current selection would give, with the gold total under
        /// GoldItemId; recomputed on each selection change and handed to the confirm popup.
        /// </summary>
        Dictionary<int, int> giftItemList = new Dictionary<int, int>();
        List<CardModel> cardModelList;
        /// <summary>
        /// Card data ids the player has picked, in pick order, capped at 20 by OnClickCard and
        /// cleared on every tab refresh.
        /// </summary>
        List<int> selectedCardDataIdList;
        /// <summary>
        /// Current tab; starts as Weapon and drives filtering, caps and recommendations.
        /// </summary>
        CollectionObjectType objectType;
        CardListExtensionModel cardListExtensionModel;

        /// <summary>
        /// Set at the end of Start, so OnEnable refetches cards only on later re-activations and
        /// not on the first one, which runs before Start.
        /// </summary>
        private bool sceneLoaded;

        /// <summary>
        /// Returns false; Start starts the transition in itself once loading is done.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }

        /// <summary>
        /// Ignores the passed data, since InitialData carries nothing.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            if (data == null)
                return;
        }

        //----------------------------------
        //(ベース引継ぎメソッド)

        //　シーンロード。OnEnable()時の処理はここに記述
        protected override void OnEnable()
        {
            base.OnEnable();
        
            if (sceneLoaded)
                StartCoroutine(FetchCardModelList());
        }

        /// <summary>
        /// Refetches owned cards on re-activation and reapplies them to the view with the current
        /// tab's filter before redrawing the visible area.
        /// </summary>
        private IEnumerator FetchCardModelList()
        {
            var isGetCardModel = false;

            // 所持カードのモデルを取得する。
            StartCoroutine(CardModelRepository.Instance.GetCardModelList(res =>
            {
                isGetCardModel = true;
                cardModelList = res;

                mainView.SetData(cardModelList);
                mainView.FilterDataByObjectType(objectType);
                mainView.UpdateVisibleArea();
            }, OnShowErrorPopup));
            // Keeps the coroutine alive until the repository callback has run.
            yield return new WaitWhile(() => !isGetCardModel);
        }

        //　シーンロード。Start()時の処理はここに記述
        private IEnumerator Start()
        {
            RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // 初期化
            cardModelList = new List<CardModel>();
            selectedCardDataIdList = new List<int>();
            // Weapon is the tab shown first.
            objectType = CollectionObjectType.Weapon;

            // ユーザーデータを取得する（所持上限取得の用）
            var isGetUserModel = false;
            StartCoroutine(UserModelRepository.Instance.GetUserData(res =>
            {
                isGetUserModel = true;
                userModel = res;
            }, OnShowErrorPopup));

            // 所持カードのモデルを取得する。
            var isGetCardModel = false;
            StartCoroutine(CardModelRepository.Instance.GetCardModelList(res =>
            {
                isGetCardModel = true;
                cardModelList = res;
            }, OnShowErrorPopup));

            // Both requests run at once; the view is filled only after both callbacks have set
            // their flags, because the tab setup and the card count read userModel.
            yield return new WaitWhile(() => !(isGetUserModel && isGetCardModel));

            mainView.SetData(cardModelList);
            
            //　新UIタブボタン押下と同じ処理
            OnClickCategoryTab(objectType, true);

            cardSaleHeaderParts.SetCardCountValueView(mainView.GetCardModel().Count, GetMaxCardNum(objectType));

            sceneLoaded = true;

            // The transition in starts at the end of the frame in which the view was filled.
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        #region Controller

        //　カテゴリのタブボタンが押されました
        public void OnClickCategoryTab(CollectionObjectType objectType, bool initial)
        {
            // The scroll container stays disabled while the list is rebuilt, until
            // WaitForEnhancedScroller has waited two frame ends.
            mainView.SetScrollContainerEnable(false);
            this.objectType = objectType;
            // Every tab refresh drops the current selection, and the footer and reset button are
            // zeroed to match.
            selectedCardDataIdList.Clear();

            cardSaleFooterParts.SetCardSaleFooter(0, 0);
            cardSaleFooterButtonParts.SetCardResetButton(false);

            // Sort, filter and number-display settings are read per page and tab, so each tab
            // keeps its own.
            cardListExtensionModel = CardListExtensionModelRepository.Instance.GetByCardListExtension(CardPageType.Sale, objectType);

            mainView.SetCardListExtensionModel(cardListExtensionModel);

            // The material tab hides the number-display button and leaves it unchecked; other tabs
            // show it checked unless the display type is Level.
            cardSaleHeaderParts.SetNumberValueButtonActive(objectType != CollectionObjectType.Material);

            //　素材タブ
            if (objectType == CollectionObjectType.Material)
                cardSaleHeaderParts.SetNumberValueButtonChecked(false);
            else
                cardSaleHeaderParts.SetNumberValueButtonChecked(cardListExtensionModel.cardNumberViewType != CardNumberViewType.Level);

            cardSaleHeaderParts.SetRefineButtonChecked(cardListExtensionModel.isRefineButtonActive(CardPageType.Sale, objectType));

            // initial is true only for the first call from Start.
            mainView.SetCardDataByCardType(objectType,initial);

            cardSaleHeaderParts.SetTabButton(objectType);
            cardSaleHeaderParts.SetCardSortingValueText((CardSortingType) cardListExtensionModel.sortingType,
                (CardOrderType) cardListExtensionModel.sortingOrderType);

            // The recommend button is enabled only when the view reports a recommendation for this
            // tab.
            cardSaleFooterButtonParts.SetCardRecommendButton(mainView.HasOneMoreRecommendation(objectType));

            // The header shows the view's card count against this tab's cap, e.g. 120 of 300 for
            // weapons.
            cardSaleHeaderParts.SetCardCountValueView(mainView.GetCardModel().Count, GetMaxCardNum(this.objectType));

            StartCoroutine(WaitForEnhancedScroller());
        }

        private IEnumerator WaitForEnhancedScroller()
        {
            yield return new WaitForEndOfFrame(); // Update when renderered
            yield return new WaitForEndOfFrame(); // Update when layoutgroup enabled
            mainView.SetScrollContainerEnable(true);
        }

        //　カードが押されました
        public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // Card taps are ignored while any popup is open.
            if (popupList.ActivePopupCount > 0)
                return;
            var cardModel = GetCardModel(cardDataId);
            //　選択リストにあればリストから削除、なければリストに追加
            if (selectedCardDataIdList.Contains(cardDataId))
            {
                //　リストから削除
                selectedCardDataIdList.Remove(cardDataId);
            }
            else
            {
                // Adding stops silently at 20 selected cards; deselecting has no limit.
                if (selectedCardDataIdList.Count >= 20)
                    return;
                
                // Locked cards and cards in a deck show a popup and are not added; these checks
                // apply only when adding.
                if (cardModel.IsProtect)
                {
                    base.OnShowPopup("CardLockCannotSelectPopupParts", null);
                    return;
                }
                
                if (cardModel.IsDeck)
                {
                    base.OnShowPopup("CardInUseDeckCannotSelectPopupParts", null);
                    return;
                }

                selectedCardDataIdList.Add(cardDataId);
            }

            // Recommendation availability is rechecked after every toggle.
            cardSaleFooterButtonParts.SetCardRecommendButton(mainView.HasOneMoreRecommendation(objectType));
            UpdateStatusView();
        }

        //　カード押された 押し続け用
        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // A long press follows the same popup rule as a tap before falling through to the base
            // handler.
            if (popupList.ActivePopupCount > 0)
                return;
            base.OnPressCard(cardMstId, cardDataId, view);
        }

        private void UpdateStatusView()
        {
            // The payout is recomputed first so the footer and the confirm popup see totals for
            // the current selection.
            giftItemList = CalculateAcquireItems();

            // The gold entry always exists because CalculateAcquireItems adds it last; reaching
            // the cap only shows a warning, and the footer update still goes ahead.
            if(giftItemList[GoldItemId] >= GoldMaxValue)
                base.OnShowPopup("CardGoldLimitCannotSelectPopupParts", null);

            mainView.SetCountValueView(selectedCardDataIdList);
            cardSaleFooterParts.SetCardSaleFooter(selectedCardDataIdList.Count, giftItemList[GoldItemId]);
            cardSaleFooterButtonParts.SetCardResetButton(selectedCardDataIdList.Count > 0);
        }

        /// <summary>
        /// Sums each selected card's sell price into gold and its medal count under its give item
        /// id. For example, two cards with give item 5, medal counts 3 and 2 and sell prices 100
        /// and 200 give {5: 5, 9999: 300}; an empty selection gives {9999: 0}.
        /// </summary>
        private Dictionary<int, int> CalculateAcquireItems()
        {
            var list = new Dictionary<int, int>();

            var goldAmount = 0;
            var givenItemId = 0;
            var givenItemAmount = 0;
            CardModel cardModel = null;

            selectedCardDataIdList.ForEach(cardDataId =>
            {
                // Ids are looked up in the full owned-card list, not only in the current tab's
                // view.
                cardModel = GetCardModel(cardDataId);
                // A card missing from the list adds nothing to the totals.
                if (cardModel == null)
                    return;
                goldAmount += cardModel == null ? 0 : cardModel.cardMstModel.cardMstRecord.defaultSellPrice;
                givenItemId = cardModel.cardMstModel.cardMstRecord.giveItemMstId;
                givenItemAmount = cardModel.cardMstModel.cardMstRecord.medalCount;


                // A repeated give item id adds to the stored amount instead of creating a new
                // entry.
                if (list.ContainsKey(givenItemId))
                {
                    givenItemAmount += list[givenItemId];
                    list[givenItemId] = givenItemAmount;
                }
                else
                {
                    list.Add(givenItemId, givenItemAmount);
                }
            });

            list.Add(GoldItemId, goldAmount);

            return list;
        }

        private bool HasHighRarityCard()
        {
            var cardList = GetSelectedCardModelList();
            // Rarity 3 or higher counts as high; ids with no matching card are skipped.
            var highRarityCardList = cardList.Where(model => model != null && model.Rarity >= 3).ToList();

            return highRarityCardList.Count > 0;
        }

        private List<CardModel> GetSelectedCardModelList()
        {
            // Keeps selection order; an id with no matching card yields null.
            return selectedCardDataIdList.Select(selectedCardDataId => GetCardModel(selectedCardDataId)).ToList();
        }

        private CardModel GetCardModel(int cardDataId)
        {
            // Returns null when no owned card has that data id.
            return cardModelList.FirstOrDefault(cardModel => cardModel.CardDataId == cardDataId);
        }

        //　全てのカードの選択を解除するボタン
        public void OnClickResetSelectCard()
        {
            // Clearing re-enables the recommend button whenever the view has a recommendation.
            selectedCardDataIdList.Clear();
            cardSaleFooterButtonParts.SetCardRecommendButton(mainView.HasOneMoreRecommendation(objectType));
            UpdateStatusView();
        }

        //　おすすめボタン
        public void OnClickCardSaleRecommend()
        {
            // Does nothing when the view has no recommendation for this tab.
            if (!mainView.HasOneMoreRecommendation(objectType))
                return;

            // 一旦リセットする。
            selectedCardDataIdList.Clear();

            // 新しくリコメンドを選出する。
            selectedCardDataIdList = mainView.GetRecommendation(objectType);

            // The view's list replaces the selection outright, so manual picks are lost. When it
            // is not empty, the button is disabled and the list jumps to the row of the first
            // recommended card, its position divided by 5: position 12 gives row 2, and a card
            // missing from the view gives -1, which integer division maps to row 0.
            if(selectedCardDataIdList.Count > 0)
            {
                //　おすすめボタンを無効にする
                cardSaleFooterButtonParts.SetCardRecommendButton(false);

                //　先頭の選択カードの位置
                var i = mainView.GetCardModel().IndexOf(GetCardModel(selectedCardDataIdList.ElementAt(0)));

                //　カードの行番号
                var index = Mathf.FloorToInt(i / 5);

                //　その行へ移動
                mainView.SetJumpDataIndex(index, true);
            }

            // Runs even for an empty recommendation, so the footer reflects the cleared selection.
            UpdateStatusView();
        }

        //　ポップを表示
        public override void OnShowPopup(string pagePopupName, Action action)
        {
            //　数値変更ポップ表示
            if (pagePopupName == "NumberValueChangePopupParts")
            {
                // The sort, filter and number-value popups receive the sale page and the current
                // tab, so they edit this tab's settings.
                base.OnShowPopup(pagePopupName, new NumberValueChangePopupParts.InitData(CardPageType.Sale, objectType), null);
            }
            //　絞り込みポップ表示
            else if (pagePopupName == "CardRefinePopupParts")
            {
                base.OnShowPopup(pagePopupName, new CardRefinePopupParts.InitData(CardPageType.Sale, objectType), null);
            }
            //　ソートポップ表示
            else if (pagePopupName == "CardSortingPopupParts")
            {
                base.OnShowPopup(pagePopupName, new Alice.View.CardMerge.CardSortingPopupParts.InitData(CardPageType.Sale, objectType), null);
            }
            //　売却対象カードに高レアリティのカードを含む場合のポップ表示
            else if (pagePopupName == "CardHighRarityIncludedPopupParts")
            {
                // The high-rarity popup opens only when the selection holds such a card; otherwise
                // the request is dropped.
                if (HasHighRarityCard())
                    base.OnShowPopup(pagePopupName, null);
            }
            //　売却確定ポップ表示
            else if (pagePopupName == "CardSaleConfirmPopupParts")
            {
                // The confirm popup gets the live selection list and the payout from the last
                // UpdateStatusView.
                base.OnShowPopup(pagePopupName, new CardSaleConfirmParts.InitData(selectedCardDataIdList, giftItemList), null);
            }
            else
            {
                base.OnShowPopup(pagePopupName, null);
            }
        }

        //　売却開始ボタンが押されました
        public void OnClickCardSaleButton()
        {
            // A selection with a high-rarity card shows that warning instead of the confirm popup.
            if (HasHighRarityCard())
                base.OnShowPopup("CardHighRarityIncludedPopupParts", null);
            else
                base.OnShowPopup("CardSaleConfirmPopupParts", new CardSaleConfirmParts.InitData(selectedCardDataIdList, giftItemList), null);
        }

        //　売却確認ポップでOKが押されました
        public void OnClickCardSaleConfirmOkButton()
        {
            // ToArray copies the ids before ReloadDataForDelete clears the list. On success, user
            // data is refetched to refresh crystal and gold while the card list reloads in
            // parallel; errors go to the error popup.
            CardApi.CardSell(selectedCardDataIdList.ToArray(),
                res =>
                {
                    UserApi.GetUserData(x =>
                        {
                            UpdateCrystalAndGold();
                        },
                        OnShowErrorPopup);

                    ReloadDataForDelete();
                }, OnShowErrorPopup);
        }

        //　値変更が完了しました。
        public void OnNumberValueChangeOkButtonClicked(CardListExtensionModel model)
        {
            // Only the display switches; the selection and list order are left as they are.
            cardSaleHeaderParts.SetNumberValueButtonChecked(model.cardNumberViewType != CardNumberViewType.Level);
            mainView.SwitchView(model.cardNumberViewType);
        }

        //　カードソートのOKボタンで呼ばれるイベントハンドラー
        public void OnCardSortOkButtonClicked(CardListExtensionModel model)
        {
            // A null model from the popup is ignored.
            if (model == null)
                return;

            // The tab refresh that follows clears the selection and reapplies list settings for
            // the current tab.
            this.cardListExtensionModel = model;
            OnClickCategoryTab(objectType, false);
        }

        //　絞り込みポップのOKボタンを押したときのイベントハンドラ
        public void OnRefineOkButtonClicked(CardListExtensionModel model)
        {
            if (model == null)
                return;

            this.cardListExtensionModel = model;
            OnClickCategoryTab(objectType, false);
        }

        //　売却後にデータをリロードして、カードの一覧を更新します
        private void ReloadDataForDelete()
        {
            // Sold ids are dropped first, since those cards no longer exist.
            selectedCardDataIdList.Clear();

            StartCoroutine(CardModelRepository.Instance.GetCardModelList(res =>
            {
                cardModelList = res;

                mainView.SetData(cardModelList);

                // Rebuilds the current tab from the new list.
                OnClickCategoryTab(objectType, false);

                cardSaleHeaderParts.SetCardCountValueView(mainView.GetCardModel().Count, GetMaxCardNum(objectType));
            }, OnShowErrorPopup));
        }
        
        // タブの種類に応じた所持上限値を取得
        private int GetMaxCardNum(CollectionObjectType objectType)
        {
            // Uses the per-type cap from userModel, and any other type gives 0; userModel is
            // loaded in Start before the first call.
            var value = 0;
            if(objectType == CollectionObjectType.Weapon)
            {
                value = userModel.userDataRecord.maxCard;
            }
            else if (objectType == CollectionObjectType.Protector)
            {
                value = userModel.userDataRecord.maxProtector;
            }
            else if (objectType == CollectionObjectType.NightMare)
            {
                value = userModel.userDataRecord.maxNightMare;
            }
            else if (objectType == CollectionObjectType.Material)
            {
                value = userModel.userDataRecord.maxOtherCard;
            }
            return value;
        }

        #endregion

        /// <summary>
        /// Carries no data; Initialize ignores whatever is passed.
        /// </summary>
        public class InitialData : BaseInitialData
        {
        }
    }
}
