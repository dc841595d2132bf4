/*
 * Shows the personal ranking popup after a guild battle. Show reads a GvgMvpRankRecord, the
 * player's SelfRankRecord and the player's name from InitialData and opens on the first category
 * tab. It then builds five rows under the guild point, HP recover and combo count parents, and
 * writes the player's own name, rank and value into the self rows. SetTypeRankPage is public and
 * switches tabs by index 0 to 3, showing one list panel and marking its button. Each row is a
 * GvgOutBattleContributionPartsView prefab, filled from a detail entry or as an empty row when the
 * list is short.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Data.GvgOutBattle;
using Alice.EventHandler.GvgOutBattle;
using Alice.EventHandler.Common;
using Alice.Net.Http.GvgOutBattle;
using Alice.Controller.Common;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle {
    /// <summary>
    /// GVG個人ランキングのPrefabを制御するクラス
    /// </summary>
    public class GvgOutBattleDetailPopupView : PopupView {
        /// <summary>
        /// The number of rows built for each list, whatever the length of the detail array.
        /// </summary>
        private const int rankTotal = 5;

        #region フィールド
        /// <summary>
        /// 個人ランクの種類
        /// </summary>
        public enum RankType {
            /// <summary>
            /// The member order matches the pageType indices of SetTypeRankPage: GuildPoint 0,
            /// HpRecover 1, BuffTotal 2, ComboCount 3.
            /// </summary>
            GuildPoint, //プレイヤーランキング
            HpRecover,  //復活数ランキング
            BuffTotal,  //支援数ランキング
            ComboCount, //コンボ数ランキング
        }

        /// <summary>
        /// ギルドエナジーランキングボタン (非アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject guildPointDisableButton;

        /// <summary>
        /// ギルドエナジーランキングボタン (アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject guildPointEnableButton;

        /// <summary>
        /// リカバーランキングボタン (非アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject hpRecoverDisableButton;

        /// <summary>
        /// リカバーランキングボタン (アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject hpRecoverEnableButton;

        /// <summary>
        /// 妨害ランキングボタン (非アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject buffTotalDisableButton;

        /// <summary>
        /// 妨害ランキングボタン (アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject buffTotalEnableButton;

        /// <summary>
        /// コンボランキングボタン (非アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject comboCountDisableButton;

        /// <summary>
        /// コンボランキングボタン (アクティブ)
        /// </summary>
        [SerializeField]
        private GameObject comboCountEnableButton;

        /// <summary>
        /// ギルド対抗自分ランキング
        /// </summary>
        [SerializeField]
        private GameObject gvgResultContributionRankingPartsPrefab;

        /// <summary>
        /// ギルドランキングパーツ
        /// </summary>
        [SerializeField]
        private GameObject rankingGuildPointParts;

        /// <summary>
        /// 復活数ランキングパーツ
        /// </summary>
        [SerializeField]
        private GameObject rankingHpRecoverParts;

        /// <summary>
        /// 支援数ランキングパーツ
        /// </summary>
        [SerializeField]
        private GameObject rankingBuffTotalParts;

        /// <summary>
        /// コンボ数ランキングパーツ
        /// </summary>
        [SerializeField]
        private GameObject rankingComboCountParts;

        /// <summary>
        /// ギルドエナジーランキングインスタンス
        /// </summary>
        [SerializeField]
        private Transform rankingGuildPointInstance;

        /// <summary>
        /// 復活数ランキングインスタンス
        /// </summary>
        [SerializeField]
        private Transform rankingHpRecoverInstance;

        /// <summary>
        /// 支援数ランキングインスタンス
        /// </summary>
        [SerializeField]
        private Transform rankingBuffTotalInstance;

        /// <summary>
        /// コンボ数ランキングインスタンス
        /// </summary>
        [SerializeField]
        private Transform rankingComboCountInstance;

        /// <summary>
        /// 自分ギルドランキング順位テキスト
        /// </summary>
        [SerializeField]
        private Text myRankGuildPointRankText;

        /// <summary>
        /// 自分ギルドランキング対象名テキスト
        /// </summary>
        [SerializeField]
        private Text myRankGuildPointNameText;

        /// <summary>
        /// 自分ギルドランキング獲得数テキスト
        /// </summary>
        [SerializeField]
        private Text myRankGuildPointValueText;

        /// <summary>
        /// 自分復活数ランキング順位テキスト
        /// </summary>
        [SerializeField]
        private Text myRankHpRecoverRankText;

        /// <summary>
        /// 自分復活数ランキング対象名テキスト
        /// </summary>
        [SerializeField]
        private Text myRankHpRecoverNameText;

        /// <summary>
        /// 自分復活数ランキング獲得数テキスト
        /// </summary>
        [SerializeField]
        private Text myRankHpRecoverValueText;

        /// <summary>
        /// 自分支援数ランキング順位テキスト
        /// </summary>
        [SerializeField]
        private Text myRankBuffTotalRankText;

        /// <summary>
        /// 自分支援数ランキング対象名テキスト
        /// </summary>
        [SerializeField]
        private Text myRankBuffTotalNameText;

        /// <summary>
        /// 自分支援数ランキング獲得数テキスト
        /// </summary>
        [SerializeField]
        private Text myRankBuffTotalValueText;

        /// <summary>
        /// 自分コンボ数ランキング順位テキスト
        /// </summary>
        [SerializeField]
        private Text myRankComboCountRankText;

        /// <summary>
        /// 自分コンボ数ランキング対象名テキスト
        /// </summary>
        [SerializeField]
        private Text myRankComboCountNameText;

        /// <summary>
        /// 自分コンボ数ランキング獲得数テキスト
        /// </summary>
        [SerializeField]
        private Text myRankComboCountValueText;
        #endregion

        #region メソッド
        /// <summary>
        /// PopupViewを表示
        /// </summary>
        /// <param name="container">PopupViewの親</param>
        /// <param name="data">遷移先に渡すデータ</param>
        /// <param name="action">PopupView表示後に実行する処理</param>
        //引数にデータを渡してPopup表示する
        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            var initData = data as InitialData;
            // Any data other than an InitialData returns before anything is shown or built.
            if (initData == null) { return; }
            
            // The popup is shown first, and the tab selection and rows are then set on it.
            this.DoShow(container, action);

            // 表示ボタンを設定
            SetTypeRankPage(0);

            // ランキング送信を受け取ったと同時にランキングリストを作る
            SetRankingList(initData.gvgMvpRank.guildPoint, rankingGuildPointInstance);
            SetRankingList(initData.gvgMvpRank.hpRecover, rankingHpRecoverInstance);
            // Each call instantiates fresh rows, and rows already under the parent are not removed
            // here.
            SetRankingList(initData.gvgMvpRank.comboCount, rankingComboCountInstance);

            // The name goes into the self rows before their rank and value fields are filled.
            SetPlayerNameText(initData.selfRankUserName);
            // 個人/自分ギルド
            SetMyYellValue(initData.selfRank.guildPoint.rank, initData.selfRank.guildPoint.point);
            // HP回復/敵ギルド
            SetMyReviveValue(initData.selfRank.hpRecover.rank, initData.selfRank.hpRecover.point);
            // コンボ/奥義
            SetMyComboValue(initData.selfRank.comboCount.rank, initData.selfRank.comboCount.point);
        }

        /// <summary>
        /// ランキングのページのデータ準備
        /// </summary>
        public void SetTypeRankPage(int pageType) {
            // ギルド得点　進軍→伝令になったので行動回数に変更
            guildPointDisableButton.SetActive(pageType == 0);
            // In each category, the disable button and the list panel follow pageType == n
            // together while the enable button takes the opposite state. The chosen tab therefore
            // shows its disabled button and only its own panel. For example, pageType 1 shows
            // hpRecoverDisableButton and rankingHpRecoverParts, and the other three categories
            // show their enable buttons.
            guildPointEnableButton.SetActive(pageType != 0);
            rankingGuildPointParts.SetActive(pageType == 0);
            // HP回復  牽制→警戒になったのでHPの値に置き換え
            hpRecoverDisableButton.SetActive(pageType == 1);
            hpRecoverEnableButton.SetActive(pageType != 1);
            rankingHpRecoverParts.SetActive(pageType == 1);
            // ナイフ使用回数　妨害→奇襲になったのでバフ累計
            buffTotalDisableButton.SetActive(pageType == 2);
            buffTotalEnableButton.SetActive(pageType != 2);
            rankingBuffTotalParts.SetActive(pageType == 2);
            // ガトリング使用回数  支援→共闘になったのでコンボ数
            comboCountDisableButton.SetActive(pageType == 3);
            comboCountEnableButton.SetActive(pageType != 3);
            // A pageType outside 0 to 3 hides all four panels and shows every enable button.
            rankingComboCountParts.SetActive(pageType == 3);
        }

        /// <summary>
        /// 個人ランキングをリストで生成する
        /// </summary>
        /// <param name="details">ギルド対抗MVPランクの詳細</param>
        /// <param name="parent">親の参照構造体</param>
        private void SetRankingList(GvgMvpRankDetail[] details, Transform parent) {
            // Always creates rankTotal rows. With a three-entry array, rows 0 to 2 get the entries
            // and rows 3 and 4 become empty rows showing ranks 4 and 5. Entries past the fifth are
            // not shown.
            for (int i = 0; i < rankTotal; i++) {
                var instance = Instantiate(gvgResultContributionRankingPartsPrefab);
                // Passing false keeps the prefab's local layout under the list parent.
                instance.transform.SetParent(parent, false);

                // The prefab must carry a GvgOutBattleContributionPartsView component.
                var partsView = instance.GetComponent<GvgOutBattleContributionPartsView>();
                if (i < details.Length) {
                    partsView.Init(details[i]);
                }
                else {
                    // The loop index is zero-based, and EmptyInit adds one to display the rank.
                    partsView.EmptyInit(i);
                }
            }
        }
        /// <summary>
        /// 自分のプレイヤー名を設定
        /// </summary>
        /// <param name="myPlayerValueString">自分のプレイヤーの文字情報</param>
        private void SetPlayerNameText(string myPlayerValueString) {
            // A null or empty name is logged, and none of the four name texts change.
            if (string.IsNullOrEmpty(myPlayerValueString)) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            // The same player name goes into the self row of every category.
            myRankGuildPointNameText.text = myPlayerValueString;
            // 個人ランキングの個人名を入力
            myRankHpRecoverNameText.text = myPlayerValueString;
            myRankBuffTotalNameText.text = myPlayerValueString;
            myRankComboCountNameText.text = myPlayerValueString;
        }

        /// <summary>
        /// 個人の個人ランキング文字列情報をセットする
        /// </summary>
        /// <param name="rankingValue">ランキング文字列情報</param>
        /// <param name="obtainValue">獲得数</param>
        private void SetMyYellValue(int rankingValue, int obtainValue) {
            // A rank of 0 passes here, whereas list rows require at least 1. A negative rank or
            // value is logged and both texts are kept.
            if (rankingValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            myRankGuildPointRankText.text = rankingValue.ToString();
            // Uses plain ToString without grouping, so 12345 shows as "12345", while list rows use
            // N0.
            myRankGuildPointValueText.text = obtainValue.ToString();
        }

        /// <summary>
        /// 個人復活数ランキング文字列情報をセットする
        /// </summary>
        /// <param name="rankingValue">ランキング文字列情報</param>
        /// <param name="obtainValue">獲得数</param>
        private void SetMyReviveValue(int rankingValue, int obtainValue) {
            // Same checks as SetMyYellValue, applied to the HP recover self row.
            if (rankingValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            myRankHpRecoverRankText.text = rankingValue.ToString();
            // Same unformatted output as the guild point self row.
            myRankHpRecoverValueText.text = obtainValue.ToString();
        }

        /// <summary>
        /// 個人支援数ランキング文字列情報をセットする
        /// </summary>
        /// <param name="rankingValue">ランキング文字列情報</param>
        /// <param name="obtainValue">獲得数</param>
        private void SetMySupportValue(int rankingValue, int obtainValue) {
            // Same checks and format as SetMyYellValue, writing to the buff total self row.
            if (rankingValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            myRankBuffTotalRankText.text = rankingValue.ToString();
            myRankBuffTotalValueText.text = obtainValue.ToString();
        }

        /// <summary>
        /// 個人コンボランキング文字列情報をセットする
        /// </summary>
        /// <param name="rankingValue">ランキング文字列情報</param>
        /// <param name="obtainValue">獲得数</param>
        private void SetMyComboValue(int rankingValue, int obtainValue) {
            // Same checks and format as SetMyYellValue, writing to the combo count self row.
            if (rankingValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            if (obtainValue < 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            myRankComboCountRankText.text = rankingValue.ToString();
            myRankComboCountValueText.text = obtainValue.ToString();
        }
        #endregion

        /// <summary>
        /// Bundles the full MVP ranking, the player's own rank for each category and the player's
        /// name for Show.
        /// </summary>
        public class InitialData
        {
            /// <summary>
            /// Show reads its guildPoint, hpRecover and comboCount arrays as the detail lists.
            /// </summary>
            public GvgMvpRankRecord gvgMvpRank;
            /// <summary>
            /// Each category entry supplies the rank and point shown in the matching self row.
            /// </summary>
            public SelfRankRecord selfRank;
            public string selfRankUserName;

            public InitialData(GvgMvpRankRecord gvgMvpRank, SelfRankRecord selfRank, string selfRankUserName)
            {
                this.gvgMvpRank = gvgMvpRank;
                this.selfRank = selfRank;
                this.selfRankUserName = selfRankUserName;
            }
        }
    }
}
