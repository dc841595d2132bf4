/*
 * Builds the result popup shown after presents are received. InitialData takes the receive
 * response, merges gained objects by (object type, object id) into presentMap with summed
 * quantities, and derives limit and period failure flags. When nothing was gained, Show lays out a
 * warning-only view. Otherwise it appends under presentBoxListPrefabParent, in order, a start
 * separator, one row per merged object, a separator, failure warnings and conversion messages, and
 * then calls DoShow. A limit failure swaps the single OK button for transition OK and Cancel
 * buttons in both layouts.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Net.Http.PresentBox;
using Alice.Util.Pair;
using Alice.View.Common;
using Alice.View.Gacha;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Util;

namespace Alice.View.PresentBox
{
    /// <summary>
    /// プレゼントボックス受取ポップアップパーツ.
    /// </summary>
    public class PresentAllReceivePopupParts : PopupView
    {
        /// <summary>
        /// 持ちきれないものがあるとき表示す警告文.
        /// </summary>
        private const string limitfailureMessageStr = "※由於到達持有上限，有未能領取的物品。\n要擴張持有欄位嗎？";

        /// <summary>
        /// 期限切れのものがあるとき表示する警告文.
        /// </summary>
        private const string periodfailureMessageStr = "※由於超過期限，有未能領取的物品。";

        /// <summary>
        /// 持ちきれないものがあるとき表示す警告文.
        /// </summary>
        private const string oneLimitfailureMessageStr = "※由於到達持有上限，未能領取。\n要擴張持有欄位嗎？";

        /// <summary>
        /// 期限切れのものがあるとき表示する警告文.
        /// </summary>
        private const string onePeriodfailureMessageStr = "※由於超過期限，未能領取。";

        /// <summary>
        /// 区切り線の高さ(開始).
        /// </summary>
        private const float startSeparatorHeight = 25.0f;

        /// <summary>
        /// 区切り線の高さ(終了).
        /// </summary>
        private const float lastSeparatorHeight = 30.0f;

        /// <summary>
        /// 職業及び職業専屬绊的某些物品已经转换
        /// </summary>
        private const string ExchangeCharacterExchangeLimitBreakMessageStr = "※已經解放、取得的職業\n突破界限道具，已變換為魔晶石。";

        /// <summary>
        /// 職業を解放しているため、変換を行った
        /// </summary>
        private const string ExchangeCharacterExchangeMessageStr = "※已經解放的職業，已變換成魔晶石。";

        /// <summary>
        /// 職業突破を取得しているため、変換を行った。
        /// </summary>
        private const string ExchangeLimitBreakMessageStr = "※已經取得的職業突破界限\n道具，已變換為魔晶石。";

        /// <summary>
        /// プレゼントボックスリストのプレハブ.
        /// </summary>
        [SerializeField]
        private PresentBoxList presentBoxListPrefab;

        /// <summary>
        /// プレゼントボックスリストのプレハブの親.
        /// </summary>
        [SerializeField]
        private RectTransform presentBoxListPrefabParent;

        /// <summary>
        /// 区切り線プレハブ.
        /// </summary>
        [SerializeField]
        private GachaRateSeparatorView separatorPrefab;

        /// <summary>
        /// 警告文のプレハブ.
        /// </summary>
        [SerializeField]
        private WarningPresentBoxPopupMessageView warningPresentBoxPopupMessageViewPrefab;

        /// <summary>
        /// ヘッダ文言の親.
        /// </summary>
        [SerializeField]
        private RectTransform headerTextTransform;

        /// <summary>
        /// プレゼントボックスが0の時に表示する警告文(持ちきれない)のテキスト.
        /// </summary>
        [SerializeField]
        private Text noPresentLimitFailwarningText;

        /// <summary>
        /// プレゼントボックスが0の時に表示する警告文(期限切れ)のテキスト.
        /// </summary>
        [SerializeField]
        private Text noPresentPeriodFailWarningText;

        /// <summary>
        /// OKボタン.
        /// </summary>
        [SerializeField]
        private GameObject okButton;

        /// <summary>
        /// 画面遷移キャンセルボタン.
        /// </summary>
        [SerializeField]
        private GameObject transitionCancelButton;

        /// <summary>
        /// 画面遷移OKボタン.
        /// </summary>
        [SerializeField]
        private GameObject transitionOkButton;

        /// <summary>
        /// 初期化用のデータ.
        /// </summary>
        private InitialData initData;

        /// <summary>
        /// 初期化用のデータクラス.
        /// </summary>
        public class InitialData
        {
            /// <summary>
            /// 受取結果
            /// </summary>
            public PresentBoxApi.ReceivePresentRes receivePresentRes;

            /// <summary>
            /// 全てのプレゼントを受け取ったかどうか.
            /// </summary>
            public bool allReceive;

            /// <summary>
            /// True when any of the card, item or money receive failure flags in the response is
            /// set.
            /// </summary>
            public bool limitFailure;
            
            /// <summary>
            /// Copied from the response's isTruncateDateOverData flag.
            /// </summary>
            public bool periodFailure;

            /// <summary>
            /// 受取配布オブジェクトリスト
            /// </summary>
            public Dictionary<Tuple<int, int>, int> presentMap;

            /// <summary>
            /// アイテムのマスタ
            /// </summary>
            public IEnumerable<ItemMstModel> itemMstModelList;

            /// <summary>
            /// カードのマスタ
            /// </summary>
            public IEnumerable<CardMstModel> cardMstModelList;

            /// <summary>
            /// コンストラクタ.
            /// </summary>
            /// <param name="receivePresentRes"> The receive present res. </param>
            /// <param name="allReceive"> 全てのプレゼントを受け取ったかどうか. </param>
            /// <param name="itemMstModelList"> アイテムのマスタ </param>
            /// <param name="cardMstModelList"> カードのマスタ </param>
            public InitialData(PresentBoxApi.ReceivePresentRes receivePresentRes, bool allReceive, IEnumerable<ItemMstModel> itemMstModelList, IEnumerable<CardMstModel> cardMstModelList)
            {
                this.receivePresentRes = receivePresentRes;
                this.allReceive = allReceive;
                this.limitFailure = receivePresentRes.isCardReceivedFailure || receivePresentRes.isItemReceivedFailure || receivePresentRes.isMoneyReceivedFailure;
                this.periodFailure = receivePresentRes.isTruncateDateOverData;
                // Init must run before the loop because it creates presentMap; without it
                // ContainsKey would be called on null.
                Init(itemMstModelList, cardMstModelList);

                // Each gain adds its num to the entry for its (objectType, objectId) key: gains
                // (1, 10, num 2) and (1, 10, num 3) end as one entry of 5, provided the key type
                // compares by its two values.
                foreach (var gainList in receivePresentRes.gainList)
                {
                    Tuple<int, int> tuple = new Tuple<int, int>(gainList.objectType, gainList.objectId);
                    if (this.presentMap.ContainsKey(tuple))
                    {
                        this.presentMap[tuple] = this.presentMap[tuple] + gainList.num;
                        continue;
                    }

                    this.presentMap.Add(tuple, gainList.num);
                }
            }

            /// <summary>
            /// 初期化処理.
            /// </summary>
            /// <param name="_itemMstModelList">アイテムのマスタ</param>
            /// <param name="_cardMstModelList">カードのマスタ</param>
            private void Init(IEnumerable<ItemMstModel> _itemMstModelList, IEnumerable<CardMstModel> _cardMstModelList)
            {
                itemMstModelList = _itemMstModelList;
                cardMstModelList = _cardMstModelList;
                this.presentMap = new Dictionary<Tuple<int, int>, int>();
            }
        }

        /// <summary>
        /// ボタン表示.
        /// </summary>
        /// <param name="container">ポップアップを置く親</param>
        /// <param name="data">バインドしたいデータ(型指定できます)</param>
        /// <param name="action">ボタン押下時に呼ばれるコールバック</param>
        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            // data must be an InitialData. When it is null, nothing is built and DoShow is never
            // reached, so no popup appears; any other type makes the as cast below yield null.
            if (data == null)
            {
                return;
            }

            // データの受け渡し
            initData = data as InitialData;

            // プレゼント一覧を作る
            if (initData.receivePresentRes.gainCount == 0 || CollectionUtil.IsNullOrEmpty(initData.receivePresentRes.gainList))
            {
                // Either a zero gainCount or a null or empty gainList selects the warning-only
                // layout, and no list is built.
                this.SetNoPresentWarningMessage(true);
            }
            else
            {
                // Only this path creates rows, separators and messages under
                // presentBoxListPrefabParent.
                this.SetPresentListUI();
            }

            this.DoShow(container, action);
        }

        /// <summary>
        /// プレゼントを持っていない場合の警告文を設定する.
        /// </summary>
        /// <param name="noPresent">プレゼントを持っていない場合true</param>
        private void SetNoPresentWarningMessage(bool noPresent)
        {
            // The header is hidden in the warning-only layout and shown when there is a list.
            this.headerTextTransform.gameObject.SetActive(!noPresent);
            // When allReceive is false, the single-item wording is used; when true, the general
            // wording. Substring(1) drops each message's first character, the leading mark that
            // the list warnings keep.
            this.noPresentLimitFailwarningText.text = (!initData.allReceive) ? oneLimitfailureMessageStr.Substring(1) : limitfailureMessageStr.Substring(1);
            // The texts are always assigned, but each one becomes visible only when there is no
            // list and its own failure flag is set.
            this.noPresentLimitFailwarningText.gameObject.SetActive(noPresent && initData.limitFailure);
            this.noPresentPeriodFailWarningText.text = (!initData.allReceive) ? onePeriodfailureMessageStr.Substring(1) : periodfailureMessageStr.Substring(1);
            this.noPresentPeriodFailWarningText.gameObject.SetActive(noPresent && initData.periodFailure);

            // OK/キャンセルボタンを出し分ける
            bool showTransitionButtons = noPresent && initData.limitFailure;
            // Transition OK and Cancel replace OK only in the warning-only layout with a limit
            // failure; otherwise OK alone is shown.
            okButton.SetActive(!showTransitionButtons);
            transitionOkButton.SetActive(showTransitionButtons);
            transitionCancelButton.SetActive(showTransitionButtons);
        }

        /// <summary>
        /// プレゼントリストを作る.
        /// </summary>
        private void SetPresentListUI()
        {
            // Called with false, this shows the header, hides the empty-state texts and shows the
            // plain OK button. It must run before SetWarningMessage, which may switch the buttons
            // afterwards.
            this.SetNoPresentWarningMessage(false);

            // Everything is appended to the same parent, so the call order here is the on-screen
            // order: start separator, rows, separator, warnings, then conversion messages.
            this.SetSeparator(startSeparatorHeight);

            // Rows follow the map's enumeration order, one per merged (type, id) key, each with
            // its summed quantity.
            foreach (var pair in initData.presentMap)
            {
                var presentBoxListIns = GameObject.Instantiate(this.presentBoxListPrefab);
                // The row stays inactive while it is parented and filled by SetUI, and is
                // activated only once its content is set.
                presentBoxListIns.gameObject.SetActive(false);
                presentBoxListIns.transform.SetParent(this.presentBoxListPrefabParent, false);
                // The name is resolved from the object type and id against the card and item
                // masters carried in InitialData.
                presentBoxListIns.SetUI(ObjectModel.GetObjectName(pair.Key.Item1, pair.Key.Item2, initData.cardMstModelList, initData.itemMstModelList), pair.Value);
                presentBoxListIns.gameObject.SetActive(true);
            }

            this.SetSeparator(lastSeparatorHeight);

            // エラーメッセージを表示する.
            this.SetWarningMessage();

            // 変換メッセージを表示する.
            this.SetExchangeMessage();
        }

        /// <summary>
        /// 変換メッセージを表示する.
        /// </summary>
        private void SetExchangeMessage()
        {
            // A nonzero conversion amount adds a message block wrapped by two separators; when
            // both amounts are zero, nothing is added.
            if (initData.receivePresentRes.exchangeCharacterFreeCoin != 0 ||
                initData.receivePresentRes.exchangeLimitBreakItemFreeCoin != 0)
            {
                this.SetSeparator(lastSeparatorHeight);
                string exchangeMessage = string.Empty;
                // If both amounts are nonzero, the combined message is used. If only the character
                // amount is nonzero, the character message is used. Otherwise only the limit-break
                // amount is nonzero, and its message is used.
                if (initData.receivePresentRes.exchangeCharacterFreeCoin != 0 &&
                    initData.receivePresentRes.exchangeLimitBreakItemFreeCoin != 0)
                {
                    exchangeMessage = ExchangeCharacterExchangeLimitBreakMessageStr;
                }
                else if (initData.receivePresentRes.exchangeCharacterFreeCoin != 0)
                {
                    exchangeMessage = ExchangeCharacterExchangeMessageStr;
                }
                else
                {
                    exchangeMessage = ExchangeLimitBreakMessageStr;
                }
                this.CreateWarningMessage(exchangeMessage);
                this.SetSeparator(lastSeparatorHeight);
            }

        }

        /// <summary>
        /// エラーを表示する.
        /// </summary>
        private void SetWarningMessage()
        {
            // Warnings are wrapped by separators only when at least one failure flag is set; a
            // limit warning and a period warning can both appear, with the limit warning first.
            if (initData.limitFailure ||
                initData.periodFailure)
            {
                this.SetSeparator(lastSeparatorHeight);

                if (initData.limitFailure)
                {
                    // Same wording choice as in the empty layout, but with the leading mark kept.
                    this.CreateWarningMessage((!initData.allReceive) ? oneLimitfailureMessageStr : limitfailureMessageStr);

                    // OK/キャンセルボタンを出し分ける
                    bool showTransitionButtons = true;
                    // Because showTransitionButtons is fixed to true, a limit failure with a list
                    // always shows transition OK and Cancel instead of OK.
                    okButton.SetActive(!showTransitionButtons);
                    transitionOkButton.SetActive(showTransitionButtons);
                    transitionCancelButton.SetActive(showTransitionButtons);
                }

                if (initData.periodFailure)
                {
                    this.CreateWarningMessage((!initData.allReceive) ? onePeriodfailureMessageStr : periodfailureMessageStr);
                }
                this.SetSeparator(lastSeparatorHeight);
            }
        }
        
        /// <summary>
        /// 警告文を作る.
        /// </summary>
        /// <param name="message">警告文</param>
        private void CreateWarningMessage(string message)
        {
            // Uses the same inactive-then-activate sequence as the list rows and lands after the
            // current last child of the list parent.
            var warningIns = GameObject.Instantiate(this.warningPresentBoxPopupMessageViewPrefab);
            warningIns.gameObject.SetActive(false);
            warningIns.transform.SetParent(this.presentBoxListPrefabParent, false);
            warningIns.SetUI(message);
            warningIns.gameObject.SetActive(true);
        }

        /// <summary>
        /// 区切り線を作る.
        /// </summary>
        /// <param name="height">区切り線の高さ</param>
        private void SetSeparator(float height)
        {
            // The height is passed to SetUI: 25 for the start separator and 30 for every other
            // separator.
            var separatorIns = GameObject.Instantiate(this.separatorPrefab);
            separatorIns.gameObject.SetActive(false);
            separatorIns.transform.SetParent(this.presentBoxListPrefabParent, false);
            separatorIns.SetUI(height);
        }
    }
}
