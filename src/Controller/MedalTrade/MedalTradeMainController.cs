/*
 * Runs the medal exchange screen, from building the lists to carrying out exchanges. Initialize
 * copies the models from InitialData into fields. Start loads the card and medal trade masters,
 * then loads the medal sprite. Inside the sprite callback it builds the pickup panel and the
 * exchange list, and computes the remaining-exchange total that enables sorting; only then does it
 * start the transition-in. An exchange calls ExchangeItem, replaces the entry's record in
 * medalTradeDataModelList, and ends in ResultViewCallback, which refreshes the row and lowers the
 * total. That call comes straight away, or after the job release view is confirmed.
 */
using System.Collections;
using System.Linq;
using Alice.Config;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.View.Common;
using Alice.Model.Character;
using Alice.Model.MedalTrade;
using Alice.Util;
using Aries.Common;
using UnityEngine;
using Alice.AssetBundle.Item;
using System.Collections.Generic;
using Alice.AssetBundle.Common;
using Alice.Controller.Card;
using Alice.ControllerExtension.Card;
using Alice.EventHandler.Common;
using Alice.EventHandler.Item;
using Alice.EventHandler.MedalTrade;
using Alice.Model.Skill;
using Alice.View.CardMerge;
using Alice.View.MedalTrade;
using Alice.Net.Http.MedalTrade;
using UnityEngine.SceneManagement;
using Aries.Http;
using UnityEngine.EventSystems;
using RenvaNix.Config;
using RenvaNix.Core;
using RenvaNix.Core.Common;

namespace Alice.Controller.MedalTrade
{
    /// <summary>
    /// メダル交換メインのコントローラー
    /// </summary>
    public class MedalTradeMainController : MedalTradeCommonController,
        IMedalTradeMainEventHandler, IItemPartsClickEventHandler, IJobReleaseEventHandler
    {
        /// <summary>
        /// Names passed to OnShowPopup for the exchange result popup and the per-entry detail
        /// popup.
        /// </summary>
        private const string medalTradeExchangeConfirmPopupName = "MedalTradeExchangeConfirmPopup";
        private const string medalTradeDetailPopupName = "MedalTradeDetailPopup";

        /// <summary>
        /// Assigned in the sprite-load callback in Start, before the pickup panel and list rows
        /// that receive it are built.
        /// </summary>
        private Sprite medalImageSprite;

        /// <summary>
        /// メダルのデータ
        /// </summary>
        private ItemDataModel medalItemDataModel;

        /// <summary>
        /// アイテム一覧
        /// </summary>
        private List<ItemDataModel> itemDataModelList;

        /// <summary>
        /// 全キャラの一覧
        /// </summary>
        public IEnumerable<CharacterModel> characterModelList;

        /// <summary>
        /// メダル交換ピックアップカードのIdを取得
        /// </summary>
        private MedalTradePickupMstModel medalTradePickupMstModel;

        /// <summary>
        /// メダル交換モデルの一覧（選択されているもののみ）
        /// </summary>
        private IEnumerable<MedalTradeMstModel> selectedMedalTradeMstList;

        /// <summary>
        /// メダルのマスター
        /// </summary>
        private ItemMstModel medalItemMstModel;

        /// <summary>
        /// カードのマスター一覧
        /// </summary>
        private IEnumerable<CardMstModel> cardMstModelMstList;
        
        /// <summary>
        /// メダル交換の開催中マスターのモデル
        /// </summary>
        private MedalTradeSeriesMstModel medalTradeSeriesMstModel;
        
        /// <summary>
        /// Item masters searched by IsNotValidArcanaItem to find the item an entry grants.
        /// </summary>
        private IEnumerable<ItemMstModel> itemMstModelList;

        /// <summary>
        /// 目標設定の専用クラス
        /// </summary>
        [SerializeField]
        private MedalTradePickupView medalTradePickupView;

        /// <summary>
        /// 目標設定の下の部分
        /// </summary>
        [SerializeField]
        private MedalTradePickupUnderView medalTradePickupUnderView;

        /// <summary>
        /// ジョブ解放演出表示
        /// </summary>
        [SerializeField]
        private ResultJobReleaseView resultJobReleaseViewPrefab;

        /// <summary>
        /// Used to narrow the list when some, but not all, sort types are selected.
        /// </summary>
        [SerializeField]
        private CardListControllerExtension cardListControllerExtension;

        /// <summary>
        /// 交換可能な最大目標数
        /// </summary>
        private int totalMaxEchangePossible;

        /// <summary>
        /// Resolved in Start; supplies the sound played after a successful exchange.
        /// </summary>
        private ICommonSeConfig commonSeSoundConfig;

        #region Initial data

        /// <summary>
        /// 初期化データ
        /// </summary>
        public class
            InitialData : BaseInitialData
        {
            /// <summary>
            /// Initialize copies each field into the controller field of the same name, with no
            /// checks, so a null list here surfaces later when Start or the list builders enumerate
            /// it.
            /// </summary>
            public List<MedalTradeDataModel> medalTradeDataModelList;
            public MedalTradePickupMstModel medalTradePickupMstModel;
            public ItemMstModel medalItemMstModel;
            public IEnumerable<MedalTradeMstModel> selectedMedalTradeMstList;
            public ItemDataModel medalItemDataModel;
            public MedalTradeSeriesMstModel medalTradeSeriesMstModel;
            public List<ItemDataModel> itemDataModelList;
            public IEnumerable<CharacterModel> characterModelList;
            public IEnumerable<ItemMstModel> itemMstModelList;
        }

        #endregion

        /// <summary>
        /// Returns false; Start starts the transition-in animation itself once the views are built.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
                {
                    return false;
                }
        }

        /// <summary>
        /// Start and the view builders read the fields set here. If data is null or another
        /// BaseInitialData type, the method returns and every field keeps its previous value, null
        /// on a fresh controller.
        /// </summary>
        public override void Initialize(Common.BaseController.BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }

            medalItemMstModel = initialData.medalItemMstModel;
            medalTradeDataModelList = initialData.medalTradeDataModelList;
            selectedMedalTradeMstList = initialData.selectedMedalTradeMstList;
            medalItemDataModel = initialData.medalItemDataModel;
            itemDataModelList = initialData.itemDataModelList;
            medalTradePickupMstModel = initialData.medalTradePickupMstModel;
            medalTradeSeriesMstModel = initialData.medalTradeSeriesMstModel;
            characterModelList = initialData.characterModelList;
            itemMstModelList = initialData.itemMstModelList;
        }

        /// <summary>
        /// The views are built in the callback of an asynchronous sprite load. The coroutine waits
        /// for that callback before animating in, so the screen never appears half built.
        /// </summary>
        IEnumerator Start()
        {

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition);
            // Loads cardMstModelMstList and medalTradeMstList, which SetPickupView and the list
            // builders search.
            InitMaster();

            // Captured by the sprite callback and set only there; the WaitUntil below does not
            // resume until it is true.
            bool initFinish = false;

            StartCoroutine(
                AriesSingleton<ItemAssetLoader>.Instance.LoadItemSprite(
                    medalItemMstModel,
                    res =>
                    {
                        // Stored first because SetPickupView, PrepareUI and
                        // SetMedalExchangeScrollView all pass medalImageSprite on to their views.
                        medalImageSprite = res;
                        // ピックアップ対象モデルをセットしてView作成
                        SetPickupView();
                        // The scroll view is prepared with the sprite before any row is added to
                        // it.
                        medalTradePickupUnderView.MedalTradeListScrollView.PrepareUI(medalImageSprite);
                        // 交換対象モデルをセットしてView作成
                        SetMedalExchangeScrollView();

                        // 交換上限回数は、交換上限回数 * 交換できるパーツの枚数
                        totalMaxEchangePossible = ComputeTotalMaxExchangePossible();
                        // ソートボタン有効か無効かを交換可能か確認
                        medalTradePickupUnderView.MedalTradeListScrollView.BaseSortingButtonView.EnableSort(totalMaxEchangePossible > 0);

                        // Set last, so Start resumes only after the views, the total and the sort
                        // button state are all in place.
                        initFinish = true;
                    }
                )
            );

            // Resolved synchronously before the first yield, while the sprite load may still be
            // pending.
            commonSeSoundConfig = DefaultContainer.Resolve<ICommonSeConfig>();

            // ロビーに戻る瞬間にエフェクトが表示されるのを防ぐ
            yield return new WaitUntil(() => initFinish);
            // Waits one more frame end after the views are built before the transition begins.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        /// <summary>
        /// Both lists must be loaded before the sprite callback runs SetPickupView, which searches
        /// them.
        /// </summary>
        private void InitMaster()
        {
            cardMstModelMstList = GetCardMst();
            medalTradeMstList = GetMedalTradeMst();
        }

        private void SetPickupView()
        {
            // A missing or invalid pickup master just hides the panel; the under view's SetUI is
            // then not called either.
            if (ReferenceEquals(this.medalTradePickupMstModel, null) || !this.medalTradePickupMstModel.IsValid())
            {
                this.medalTradePickupView.gameObject.SetActive(false);
            }
            else
            {
                // The pickup's objectId is matched against card master ids. The card master found
                // is used without a null check, so the pickup must point at an existing card.
                var cardMstModel = cardMstModelMstList.Where(item => this.medalTradePickupMstModel.medalTradePickupMstRecord.objectId == item.cardMstRecord.cardMstId).FirstOrDefault();
                // Matches on both objectId and series id, so an entry for the same card in another
                // series is not picked. It may be null if nothing matches, and is passed on as is.
                var medalTradeMstModel =
                    this.medalTradeMstList.Where(item => (item.medalTradeMstRecord.objectId == this.medalTradePickupMstModel.medalTradePickupMstRecord.objectId &&
                                                          item.medalTradeMstRecord.medalTradeSeriesMstId == this.medalTradePickupMstModel.medalTradePickupMstRecord.medalTradeSeriesMstId))
                        .FirstOrDefault();

                var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstModel.CardMstId);
                // The name and image both come from the card model, chosen by the pickup's
                // pickupSkillType.
                var pickupSkillName = cardModel.GetPickupSkillName(this.medalTradePickupMstModel.medalTradePickupMstRecord.pickupSkillType);
                Sprite pickupSkillImage = cardModel.GetPickupSkillImage(this.medalTradePickupMstModel.medalTradePickupMstRecord.pickupSkillType);
                
                this.medalTradePickupUnderView.SetUI();
                this.medalTradePickupView.SetUI(cardMstModel, pickupSkillName, medalTradeMstModel, pickupSkillImage, medalImageSprite);
                // Activated only after SetUI has filled the panel.
                this.medalTradePickupView.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Picks a skill icon by card type, then by skill type. A protector always gets the
        /// protector icon. A weapon maps 1 to Front and 4 to Quest. Other cards also map 3 to Auto.
        /// For example, type 3 on a weapon logs a warning and returns the empty image, while type 3
        /// on another card type returns the Auto icon. Needs medalTradePickupMstModel to be
        /// non-null.
        /// </summary>
        private Sprite GetPickupSkillImage(CardMstModel cardMstModel)
        {
            if (cardMstModel.CardType == (int)Model.Card.CardType.Protector)
            {
                return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetProtectorSkillImage();
            }
            else if (cardMstModel.CardType == (int)Model.Card.CardType.Weapon)
            {
                // The weapon branch reads the record's pickupSkillType, while the branch below
                // reads the model's PickupSkillType property.
                switch (medalTradePickupMstModel.medalTradePickupMstRecord.pickupSkillType)
                {
                    case 1: //フロントスキル
                        return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Front);
                    case 4: //押し活スキル
                        return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Quest);
                    default: //それ以外、UnExpected
                        Debug.LogWarning("ピックアップの注目スキルは見つかりませんでした。");
                        return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetEmptyImage();
                }
            }

            switch (this.medalTradePickupMstModel.PickupSkillType)
            {
                case 1: //フロントスキル
                    return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Front);
                case 3: //オートスキル
                    return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Auto);
                case 4: //押し活スキル
                    return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Quest);
                default: //それ以外、UnExpected
                    Debug.LogWarning("ピックアップの注目スキルは見つかりませんでした。");
                    break;
            }

            return SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetEmptyImage();
        }

        /// <summary>
        /// 交換対象モデルをセットしてView作成
        /// </summary>
        private void SetMedalExchangeScrollView()
        {
            // 交換対象ではない & ユーザーが所持している
            foreach (var mstModel in this.selectedMedalTradeMstList)
            {
                // 無効なモデルは飛ばす
                if (!mstModel.IsValid() || IsNotValidArcanaItem(mstModel))
                {
                    // Skipped entries get no row. They are still counted by
                    // ComputeTotalMaxExchangePossible, which has no such filter.
                    continue;
                }
                // No record exists for an entry the player has never exchanged; IsRecordAvailable
                // then makes its count 0.
                var dataModel = medalTradeDataModelList.Where(item => item.medalTradeDataRecord.medalTradeMstId == mstModel.medalTradeMstRecord.medalTradeMstId).FirstOrDefault();
                // Each row receives the medal master, its entry, the player's medal count and the
                // times already exchanged (0 when there is no record), and the medal sprite.
                medalTradePickupUnderView.MedalTradeListScrollView.AddMedalPartView(medalItemMstModel, mstModel, AriesSingleton<ItemDataModelRepository>.Instance.IsRecordAvailable(medalItemDataModel) ? medalItemDataModel.itemDataRecord.num : 0, AriesSingleton<MedalTradeDataModelRepository>.Instance.IsRecordAvailable(dataModel) ? dataModel.medalTradeDataRecord.count : 0, medalImageSprite);
            }

            // Called after all rows are added, with the same medal count the rows received.
            medalTradePickupUnderView.MedalTradeListScrollView.SetUI(medalItemMstModel, AriesSingleton<ItemDataModelRepository>.Instance.IsRecordAvailable(medalItemDataModel) ? medalItemDataModel.itemDataRecord.num : 0);
        }

        /// <summary>
        /// Returns true when an entry should be hidden. Entries that are not items, or not arcana
        /// items, are kept. An item with no master is hidden. An arcana item is hidden once the
        /// player owns at least one. It is also hidden when the linked character's LimitBreakCount
        /// is strictly above the item's. For example, item 3 with character 4 is hidden; character
        /// 3, or no character model, keeps it.
        /// </summary>
        private bool IsNotValidArcanaItem(MedalTradeMstModel medalTradeMstModel)
        {
            if (!medalTradeMstModel.IsItemObject())
            {
                return false;
            }

            var arcanaItemMstModel = this.itemMstModelList.FirstOrDefault(x =>
                x.ItemMstId == medalTradeMstModel.medalTradeMstRecord.objectId);

            if (ReferenceEquals(arcanaItemMstModel, null))
            {
                return true;
            }

            if (!arcanaItemMstModel.IsArcanaItem())
            {
                return false;
            }
            
            // List.Find returns null when the player holds no record for this item, which counts
            // as not owned.
            var itemDataModel = this.itemDataModelList.Find(x =>
                x.ItemMstId == medalTradeMstModel.medalTradeMstRecord.objectId);

            // アイテムが所持済みであれば表示しない
            if (!ReferenceEquals(itemDataModel, null) && itemDataModel.itemDataRecord.num > 0)
            {
                return true;
            }

            var characterModel = this.characterModelList.FirstOrDefault(x =>
                x.CharacterMstId == arcanaItemMstModel.LimitBreakCharacterMstId);

            // 解放条件の星の数を上回っていれば表示しない
            if (!ReferenceEquals(characterModel, null) &&
                characterModel.LimitBreakCount > arcanaItemMstModel.LimitBreakCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sums ComputeRemaining over every selected entry, using 0 as the exchanged count when no
        /// record exists. For example, entries with 5 and 0 remaining give 5, and sorting is
        /// enabled; if all are 0, sorting is disabled.
        /// </summary>
        private int ComputeTotalMaxExchangePossible()
        {
            int total = 0;
            foreach (var mstModel in this.selectedMedalTradeMstList)
            {
                var dataModel = this.medalTradeDataModelList.Where(item => item.medalTradeDataRecord.medalTradeMstId == mstModel.medalTradeMstRecord.medalTradeMstId).FirstOrDefault();
                var dataModelCount = AriesSingleton<MedalTradeDataModelRepository>.Instance.IsRecordAvailable(dataModel) ? dataModel.medalTradeDataRecord.count : 0;
                total += this.medalTradePickupUnderView.MedalTradeListScrollView.ComputeRemaining(mstModel, dataModelCount);
            }
            return total;
        }
        
        /// <summary>
        /// 交換ボタン入力時コールバック
        /// </summary>
        /// <param name="medalTradeDetailPopupView"></param>
        public void OnMedalTradeExchangeValidationButtonClick(MedalTradeDetailPopupView medalTradeDetailPopupView)
        {
            // 開催されているか
            if (!CheckIsMedalPeriodIsValid(medalTradeSeriesMstModel))
            {
                // Returns before the mask is shown, so no input lock is left behind.
                return;
            }

            // The scene mask blocks input until the success path hides it inside the popup-hide
            // callback, or the failure branch hides it.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene);

            // Sends the entry id and the amount chosen in the detail popup. The success and
            // failure branches below handle the result, and OnShowErrorPopup is passed as the
            // error handler.
            MedalTradeApi.ExchangeItem(
                medalTradeDetailPopupView.MedalTradeMstModel.medalTradeMstRecord.medalTradeMstId,
                medalTradeDetailPopupView.MedalExchangeCurrentValue,
                ExchangeItemRes =>
                {
                    if (ExchangeItemRes.success)
                    {
                        // 交換履歴情報を Repository に無理やり入れる（Request を投げて情報を読みこむのを実行回数を少なくするため)
                        var dataModel = AriesSingleton<MedalTradeDataModelRepository>.Instance.
                            GetByMetalTradeDataId(ExchangeItemRes.medalTradeData.medalTradeDataId);
                        // メダルのアイテム情報を更新
                        medalItemDataModel = AriesSingleton<ItemDataModelRepository>.Instance.
                            GetByItemDataId(ExchangeItemRes.itemData.itemDataId);

                        // Dropping any record with the same data id before adding keeps one record
                        // per id. On a first exchange there is nothing to remove.
                        medalTradeDataModelList.RemoveAll(item => item.medalTradeDataRecord.medalTradeDataId == ExchangeItemRes.medalTradeData.medalTradeDataId);
                        medalTradeDataModelList.Add(dataModel);

                        // ポップアップを削除
                        this.OnHidePopup(medalTradeDetailPopupView,
                            () =>
                            {
                                // A positive releaseCharacterMstId means the exchange unlocked a
                                // job. The row refresh is deferred into callback, which runs when
                                // the job release view is confirmed, and no result popup is shown.
                                if (ExchangeItemRes.releaseCharacterMstId > 0)
                                {
                                    callback = () =>
                                    {
                                        ResultViewCallback(medalTradeDetailPopupView.MedalTradeMstModel,
                                            dataModel, medalTradeDetailPopupView.MedalExchangeCurrentValue);
                                    };
                                    SetResultJobReleaseView(AriesSingleton<CharacterModelRepository>.Instance.
                                        GetByCharacterMstId(ExchangeItemRes.releaseCharacterMstId));
                                }
                                else
                                {
                                    // Without a job release, the result popup is shown and the row
                                    // is refreshed immediately.
                                    ShowExchangeResultView(medalTradeDetailPopupView.MedalTradeMstModel,
                                        dataModel,
                                        medalTradeDetailPopupView.MedalExchangeCurrentValue, ExchangeItemRes);
                                }
                                // Hidden in both branches, after the detail popup has closed.
                                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                                // 交換成功！のSE
                                SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.Play(this.commonSeSoundConfig.SeLoginBonus);

                            }
                        );

                    }
                    else
                    {
                        // On failure the scene mask shown above is hidden in this branch.
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                        // Logs the entry id and the amount that was attempted.
                        Debug.LogError("メダル交換失敗　medalTradeMstId: " + medalTradeDetailPopupView.MedalTradeMstModel.medalTradeMstRecord.medalTradeMstId + "  num: " + medalTradeDetailPopupView.MedalExchangeCurrentValue);
                    }
                },
                OnShowErrorPopup
            );
        }

        /// <summary>
        /// リザルト画面を出す
        /// </summary>
        /// <param name="mstModel"></param>
        /// <param name="dataModel"></param>
        /// <param name="exchangeCount"></param>
        /// <param name="exchangeItemRes"></param>
        public void ShowExchangeResultView(MedalTradeMstModel mstModel, MedalTradeDataModel dataModel, int exchangeCount, ExchangeItemRes exchangeItemRes)
        {
            // The total shown pairs the per-exchange quantity from the master with the exchange
            // count exchangeCount.
            MedalTradeExchangeConfirmPopupView.InitialData initialData = new MedalTradeExchangeConfirmPopupView.InitialData(mstModel.medalTradeMstRecord.name, mstModel.medalTradeMstRecord.num, exchangeCount, exchangeItemRes);
            // Shows the result popup from the master's name and per-exchange num, the exchange
            // count and the API response.
            OnShowPopup(medalTradeExchangeConfirmPopupName, initialData);

            // The list is refreshed right after the popup is requested, without waiting for it to
            // close.
            ResultViewCallback(mstModel, dataModel, exchangeCount);
        }

        /// <summary>
        /// リザルトビューでのコールバック
        /// </summary>
        /// <param name="mstModel"></param>
        /// <param name="dataModel"></param>
        /// <param name="exchangeCount"></param>
        void ResultViewCallback(MedalTradeMstModel mstModel, MedalTradeDataModel dataModel, int exchangeCount)
        {
            // Refreshes only this entry's row. It uses medalItemDataModel, already replaced by the
            // success handler, so the medal count shown reflects the spent medals.
            medalTradePickupUnderView.MedalTradeListScrollView.RefreshUI(medalItemMstModel, mstModel, AriesSingleton<ItemDataModelRepository>.Instance.IsRecordAvailable(medalItemDataModel) ? medalItemDataModel.itemDataRecord.num : 0, AriesSingleton<MedalTradeDataModelRepository>.Instance.IsRecordAvailable(dataModel) ? dataModel.medalTradeDataRecord.count : 0, medalImageSprite);

            // Lowers the running total by the amount exchanged. For example, 10 minus 3 gives 7
            // and sorting stays on; reaching 0 turns sorting off.
            totalMaxEchangePossible -= exchangeCount;
            // 交換が終了したのでトグルフィルターを変更できないようにする
            medalTradePickupUnderView.MedalTradeListScrollView.BaseSortingButtonView.EnableSort(totalMaxEchangePossible > 0);
        }

        public void OnMedalTradeExchangePickupDetailPopupButtonClick(int cardMstId)
        {
            // Opens the card detail popup for the pickup card.
            ShowSkillDetailPopup(cardMstId);
        }

        public void OnMedalTradeExchangeDetailPopupButtonClick(int medalTradeMstId, Sprite objectSprite)
        {
            // Looks up the entry in the full master list, so an id with no master yields null,
            // which is passed to the popup unchanged.
            MedalTradeMstModel medalTradeMstModel = this.medalTradeMstList.Where(item => medalTradeMstId == item.medalTradeMstRecord.medalTradeMstId).FirstOrDefault();
            MedalTradeDataModel medalTradeDataModel = AriesSingleton<MedalTradeDataModelRepository>.Instance.GetByMetalTradeMstId(medalTradeMstId);

            // ポップアップを出す
            MedalTradeDetailPopupView.InitialData initData = new MedalTradeDetailPopupView.InitialData(medalTradeMstModel, AriesSingleton<ItemDataModelRepository>.Instance.IsRecordAvailable(medalItemDataModel) ? medalItemDataModel.itemDataRecord.num : 0, AriesSingleton<MedalTradeDataModelRepository>.Instance.IsRecordAvailable(medalTradeDataModel) ? medalTradeDataModel.medalTradeDataRecord.count : 0, objectSprite, medalImageSprite);
            // The popup carries the entry and the chosen amount; its exchange button later hands
            // the popup to OnMedalTradeExchangeValidationButtonClick.
            OnShowPopup(medalTradeDetailPopupName, initData);
        }

        /// <summary>
        /// ソートボタン入力時コールバック
        /// </summary>
        /// <param name="filterTypes"></param>
        public void OnMedalTradeSortButtonClick(List<MedalTradeMstModel.MedalExchangeCardSortingType> filterTypes)
        {
            // All rows are destroyed and rebuilt from selectedMedalTradeMstList, so each sort
            // starts from the full, filtered list.
            medalTradePickupUnderView.MedalTradeListScrollView.DestroyAll();

            SetMedalExchangeScrollView();

            // すべての交換上限までの回数を保存する処理を初期化
            PlayerPrefUtil.ResetMedalRefine();

            //何もソートしていない or 全てソートしてるかチェック
            bool isNoSort = filterTypes.Count == 0;
            // The sort UI is marked active whenever at least one type is selected.
            medalTradePickupUnderView.MedalTradeListScrollView.SetSortUI(!isNoSort);
            // With no types or every type selected, the full list stays and each selected type is
            // saved as Active in PlayerPrefs; with none selected the loop does nothing. Any other
            // selection is narrowed by cardListControllerExtension.
            if (isNoSort || filterTypes.Count == MedalTradeMstModel.GetMedalExchangeCardSortingTypeCount())
            {
                //何もソートしてないか全てソートしているので保存せずにそのまま表示
                foreach (var type in filterTypes)
                {
                    PlayerPrefs.SetInt(MedalTradeMstModel.GetMatchKey(type), (int)UIToggle.Toggle.Active);
                }
            }
            else
            {
                // 交換対象を絞り込む
                cardListControllerExtension.SortMedalExchangeItemByCardType(medalTradePickupUnderView.MedalTradeListScrollView, filterTypes);
            }
        }

        #region Job Release

        /// <summary>
        /// ジョブ解放演出用のビュー
        /// </summary>
        private ResultJobReleaseView resultJobReleaseView;

        /// <summary>
        /// ジョブ解放演出のコールバックの型定義
        /// </summary>
        private delegate void jobReleaseViewCallback();

        /// <summary>
        /// Set in the exchange success path just before the job release view is created, and
        /// invoked by OnJobReleaseConfirmButtonClick.
        /// </summary>
        private jobReleaseViewCallback callback;

        /// <summary>
        /// ジョブ解放演出
        /// </summary>
        public void OnJobReleaseConfirmButtonClick()
        {
            // Runs the deferred row refresh before the view is hidden and destroyed. A confirm
            // without a prior job release path would call an unset delegate.
            callback();
            resultJobReleaseView.gameObject.SetActive(false);
            Destroy(resultJobReleaseView.gameObject);
        }

        /// <summary>
        /// ジョブ解放画面のView作成処理呼び出し
        /// </summary>
        /// <param name="characterModel"></param>
        public void SetResultJobReleaseView(CharacterModel characterModel)
        {
            // Created inactive, attached under popupParts with local values kept, filled by SetUI
            // and only then shown, so it never appears unconfigured.
            resultJobReleaseView = Instantiate(resultJobReleaseViewPrefab);
            resultJobReleaseView.gameObject.SetActive(false);
            resultJobReleaseView.transform.SetParent(this.popupParts.transform, false);
            resultJobReleaseView.SetUI(null, characterModel, null);
            resultJobReleaseView.gameObject.SetActive(true);
        }

        #endregion

        private void ShowSkillDetailPopup(int cardMstId)
        {
            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);

            var popupType = CardDetailPopupView.CardDetailType.MedalExchange;

            // Opens the card detail popup in MedalExchange mode; the other two arguments are null.
            CardDetailPopupView.InitialData initialData = new CardDetailPopupView.InitialData(cardModel, popupType, null, null);
            OnShowPopup<CardDetailPopupView.InitialData>(cardDetailPopupName, initialData);
        }

        /// <summary>
        /// すべてのカードのマスターを取得する　全キャラだと重くなるためキャラマスタ絞る
        /// </summary>
        protected IEnumerable<CardMstModel> GetCardMst()
        {
            // Takes every card master from the repository and runs CheckMasterInfo on it before
            // returning.
            IEnumerable<CardMstModel> cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();

            CheckMasterInfo(cardMstModelList);
            return cardMstModelList;
        }

        public void OnClickItem(int itemMstId)
        {
            // 空の枠をクリックされた時には施行しない
            if (itemMstId == 0)
            {
                return;
            }
            // Shows the common object detail popup for the item's model.
            ItemModel itemModel = AriesSingleton<ItemModelRepository>.Instance.GetByItemMstId(itemMstId);
            OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitItemData()
            {
                itemModel = itemModel
            });
        }

        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            if (cardMstId == 0)
            {
                return;
            }

            CardModel cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);
            // Weapon, protector and art cards open the card detail scene additively with
            // isLimitStory set; any other card type gets the common object popup instead.
            if (cardModel.CardType == Model.Card.CardType.Weapon ||
                cardModel.CardType == Model.Card.CardType.Protector ||
                cardModel.CardType == Model.Card.CardType.Art)
            {
                OnAliveTransitionSceneStart<CardDetailController>(
                    AppDefine.SceneType.CardDetail.ToString(),
                    new CardDetailController.InitialData()
                    {
                        cardMstId = cardMstId,
                        cardDataId = cardDataId,
                        isAdditive = true,
                        isLimitStory = true
                    },
                    TransitionTime);
            }
            else
            {
                OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitData()
                {
                    cardModel = cardModel
                });
            }
        }

        public override void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // Clicking behaves exactly like pressing.
            this.OnPressCard(cardMstId, cardDataId, view);
        }
    }
}
