/*
 * Shows one page of guild battle history in a popup. Show sends the requested filter type and page
 * to OnUpdatePage on the controller object, then displays the popup. The rows are filled by
 * UpdatePage, which appends one prefab per history record, sets the filter label and the
 * current/total pager text, and enables or disables the pager buttons. battleLogPartsList owns the
 * created rows, so ClearBattleLogList has to run before a new page is added, or the old rows
 * remain. SetButtonsActiveFalse locks all four pager buttons until the next UpdatePage sets them
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;
using Alice.Controller.Common;
using Alice.Net.Http.GvgOutBattle;

namespace Alice.View.GvgOutBattle {
    /// <summary>
    /// GVGバトルログポップアッププレファブを制御するクラス
    /// </summary>
    public class GvgBattleLogPopupView : PopupView {
        #region フィールド
        /// <summary>
        /// 絞込みテキスト
        /// </summary>
        [SerializeField]
        private Text refineSortText;

        /// <summary>
        /// バトルログ作成インスタンス
        /// </summary>
        [SerializeField]
        private GameObject setBattleLogInstance;

        /// <summary>
        /// バトルログプレイヤー側Prefab
        /// </summary>
        [SerializeField]
        private GameObject battleLogPartsPlayerPrefab;

        /// <summary>
        /// バトルログ敵側Prefab
        /// </summary>
        [SerializeField]
        private GameObject battleLogPartsEnemyPrefab;

        /// <summary>
        /// ページャテキスト情報
        /// </summary>
        [SerializeField]
        private Text pagerValueText;

        /// <summary>
        /// 最初のボタン
        /// </summary>
        [SerializeField]
        private Button firstButton;

        /// <summary>
        /// 前のボタン
        /// </summary>
        [SerializeField]
        private Button prevButton;

        /// <summary>
        /// 次のボタン
        /// </summary>
        [SerializeField]
        private Button nextButton;

        /// <summary>
        /// 最後のボタン
        /// </summary>
        [SerializeField]
        private Button lastButton;
        #endregion
        #region プロパティ

        /// <summary>
        /// バトルログ部分リスト
        /// </summary>
        private List<BattleLogPartsView> battleLogPartsList = new List<BattleLogPartsView>();
        #endregion
        #region メソッド

        /// <summary>
        /// PopupViewを表示
        /// </summary>
        /// <param name="container">PopupViewの親</param>
        /// <param name="data">遷移先に渡すデータ</param>
        /// <param name="action">PopupView表示後に実行する処理</param>
        //引数にデータを渡してPopup表示する
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var initData = data as InitialData;
            // Any data other than an InitialData returns here, so nothing is requested and DoShow
            // is never called.
            if (initData == null) { return; }

            // ExecuteEvents calls OnUpdatePage on each IGvgOutBattleResultEventHandler component
            // of the controller's GameObject. This popup, the filter type and the page number are
            // passed unchanged, and the last argument is null.
            ExecuteEvents.Execute<IGvgOutBattleResultEventHandler>(
                target: Alice.Controller.Common.BaseController.Instance.gameObject,
                eventData: null,
                functor: (controller, data2) => controller.OnUpdatePage(this, initData.type, initData.pageNo, null)
            );

            this.DoShow(container, action);
        }

        /// <summary>
        /// enumに該当する文字列を返す
        /// </summary>
        /// <param name="extract">絞込みタイプ</param>
        /// <returns>enumに該当する文字列</returns>
        private string ExtractName(Extract extract)
        {
            // Any value outside the five cases falls back to the same label as All, so the result
            // is never an empty string.
            switch (extract)
            {
                case Extract.All:
                    return "全部";
                case Extract.Own:
                    return "自己";
                case Extract.SelfGuild:
                    return "我方公會";
                case Extract.EnemyGuild:
                    return "敵方公會";
                case Extract.Art:
                    return "奧義";
                default:
                    return "全部";
            }
        }

        /// <summary>
        /// ページを更新する
        /// </summary>
        /// <param name="gvgHistory">ギルド対抗GVG履歴レスポンス</param>
        /// <param name="extract">絞込みタイプ</param>
        /// <param name="page">ページ</param>
        public void UpdatePage(GetBattleHistoryRes gvgHistory, Extract extract, int page)
        {
            // Rows are appended after whatever battleLogPartsList already holds, and nothing here
            // removes the previous page.
            SetBattleLogList(gvgHistory.gvgBattleHistory);
            SetRefineSortText(ExtractName(extract));
            SetPagerValueText(page, gvgHistory.gvgBattleHistoryPage);

            firstButton.interactable = true;
            // Prev is disabled on the first page, and Next is disabled on or past the last page.
            // With page 2 of 5 both are enabled, with page 5 of 5 only Next is disabled, and with
            // page 1 of 1 both are disabled. First and Last are always re-enabled.
            if (page <= 1) { prevButton.interactable = false; }
            else { prevButton.interactable = true; }
            if (page >= gvgHistory.gvgBattleHistoryPage) { nextButton.interactable = false; }
            else { nextButton.interactable = true; }
            lastButton.interactable = true;
        }

        /// <summary>
        /// バトルログの配列を削除する
        /// </summary>
        public void ClearBattleLogList() {
            // Destroy removes each row's GameObject at the end of the frame. Clearing the list
            // drops the references, so later appends start from an empty list.
            battleLogPartsList.ForEach(x => Destroy(x.gameObject));
            this.battleLogPartsList.Clear();
        }

        /// <summary>
        /// ページのボタン非アクティブにする
        /// </summary>
        public void SetButtonsActiveFalse()
        {
            // All four buttons stay disabled until UpdatePage sets them again.
            firstButton.interactable = false;
            prevButton.interactable = false;
            nextButton.interactable = false;
            lastButton.interactable = false;
        }

        /// <summary>
        /// 自ギルド側のログならプレイヤー側、それ以外は敵側のPrefabを作成する
        /// </summary>
        private void SetBattleLogList(Data.GvgOutBattle.GvgBattleHistoryRecord[] gvgBattleHistory)
        {
            // Rows follow the order of the response array, and each record picks the player or the
            // enemy prefab from isOwnGuild.
            gvgBattleHistory.ToList().ForEach(x =>
            {
                GameObject instantiateObject = null;
                if (x.isOwnGuild) { instantiateObject = Instantiate(battleLogPartsPlayerPrefab); }
                else { instantiateObject = Instantiate(battleLogPartsEnemyPrefab); }
                // Passing false keeps the prefab's local layout under the list container instead
                // of its world position.
                instantiateObject.transform.SetParent(setBattleLogInstance.transform, false);
                // 配列の一番後ろに挿入する事でソートを省略
                this.battleLogPartsList.Add(instantiateObject.GetComponent<BattleLogPartsView>());
                // Last() is the row just added, so Init receives the record that row was created
                // for. Each prefab must have a BattleLogPartsView component.
                this.battleLogPartsList.Last().Init(x);
            });
        }

        /// <summary>
        /// 絞込み用テキスト情報をセットする
        /// </summary>
        /// <param name="refineSortValueString">絞込み用の情報</param>
        private void SetRefineSortText(string refineSortValueString) {
            // An empty label is logged and the previous text is kept. ExtractName never returns an
            // empty string, so UpdatePage always reaches the assignment below.
            if (string.IsNullOrEmpty(refineSortValueString)) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            refineSortText.text = refineSortValueString;
        }

        /// <summary>
        /// ページャーテキスト情報をセットする
        /// </summary>
        /// <param name="currentPageValue">現在のページ</param>
        /// <param name="totalPageValue">合計ページ</param>
        private void SetPagerValueText(int currentPageValue, int totalPageValue) {

            // A current or total page of zero or less is logged, and the previous text is kept.
            if (currentPageValue <= 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            if (totalPageValue <= 0) {
                UnityEngine.Debug.LogError("値が存在しない", this);
                return;
            }
            // For example, page 3 of 12 reads "3/12".
            pagerValueText.text = currentPageValue.ToString() + "/" + totalPageValue.ToString();
        }
        #endregion

        public class InitialData
        {
            /// <summary>
            /// Show passes type and pageNo unchanged to the controller's OnUpdatePage.
            /// </summary>
            public int type;
            public int pageNo;

            public InitialData(int type, int pageNo)
            {
                this.type = type;
                this.pageNo = pageNo;
            }
        }


        /// <summary>
        /// The numeric values 0 to 4 match the extractType codes documented on
        /// GvgLogSortPopupParts.OnSetTypeButton, so the member order must stay as it is.
        /// </summary>
        public enum Extract
        {
            All,        //0 全部
            Own,        //1 自分
            SelfGuild,  //2 我方公會
            EnemyGuild, //3 敵方公會
            Art,        //4 奥義
        }
    }
}
