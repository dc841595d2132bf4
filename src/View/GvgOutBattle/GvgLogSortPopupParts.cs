/*
 * Controls the filter popup for the guild battle log. Show stores the battle log popup passed in
 * InitialData, displays itself and then hands that popup to the extract button. OnSetTypeButton
 * shows each filter button's state for the chosen code and forwards the code to the extract
 * button. OnSetAllResetButton does the same with code 0.
 */
using UnityEngine;
using Alice.Controller.GvgOutBattle;
using Alice.Controller.Tutorial;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle {
    /// <summary>
    /// Gvgバトルログ絞込みポップアップPrefabを制御するクラス
    /// </summary>
    public class GvgLogSortPopupParts : PopupView {
        #region フィールド
        /// <summary>
        /// リセットボタン
        /// </summary>
        [SerializeField]
        private GameObject resetButton;

        /// <summary>
        /// プレイヤー非アクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject playerDisableButton;

        /// <summary>
        /// プレイヤーアクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject playerEnableButton;

        /// <summary>
        /// 自分ギルド非アクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject myGuildDisableButton;

        /// <summary>
        /// 自分ギルドアクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject myGuildEnableButton;

        /// <summary>
        /// 敵ギルド非アクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject enemyGuildDisableButton;

        /// <summary>
        /// 敵ギルドアクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject enemyGuildEnableButton;

        /// <summary>
        /// 奥義非アクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject ougiDisableButton;

        /// <summary>
        /// 奥義アクティブボタン
        /// </summary>
        [SerializeField]
        private GameObject ougiEnableButton;

        /// <summary>
        /// 絞込みボタン
        /// </summary>
        [SerializeField]
        private GvgOutBattleSetExtractButton gvgExtractButton;

        /// <summary>
        /// Set only in Show from InitialData, and passed on to the extract button.
        /// </summary>
        private GvgBattleLogPopupView gvgBattleLogPopup;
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
            // Any data other than an InitialData returns before anything is shown.
            if (initData == null) { return; }

            this.gvgBattleLogPopup = initData.gvgBattleLogPopup;
            this.DoShow(container, action);
            // Init runs after DoShow, using the popup reference stored just above.
            gvgExtractButton.Init(gvgBattleLogPopup);
        }

        /// <summary>
        /// 全件リセットボタンの挙動
        /// </summary>
        public void OnSetAllResetButton() {

            // Code 0 matches none of the four filters, so every button shows its enable object and
            // the extract button receives 0.
            OnSetTypeButton(0);
        }

        /// <summary>
        /// 絞込みで表示するボタンの切り換え
        /// </summary>
        /// <param name="extractType">0:全件 1:自己 2:自己ギルド 3:敵対ギルド 4:奥義</param>
        public void OnSetTypeButton(int extractType) {
            // For each filter, the disable object shows when that filter is the chosen one and the
            // enable object shows otherwise, so the chosen filter appears in its disabled state.
            // For example, code 3 shows enemyGuildDisableButton plus the enable objects of the
            // other three filters.
            playerDisableButton.SetActive(extractType == 1);
            playerEnableButton.SetActive(extractType != 1);

            myGuildDisableButton.SetActive(extractType == 2);
            myGuildEnableButton.SetActive(extractType != 2);

            enemyGuildDisableButton.SetActive(extractType == 3);
            enemyGuildEnableButton.SetActive(extractType != 3);

            ougiDisableButton.SetActive(extractType == 4);
            ougiEnableButton.SetActive(extractType != 4);
            // The extract button gets the same code after the visuals are set. Any code outside 1
            // to 4 shows all four enable objects.
            gvgExtractButton.SetExtract(extractType);
        }
        #endregion

        public class InitialData
        {
            public GvgBattleLogPopupView gvgBattleLogPopup;

            public InitialData(GvgBattleLogPopupView gvgBattleLogPopup)
            {
                this.gvgBattleLogPopup = gvgBattleLogPopup;
            }
        }
    }
}
