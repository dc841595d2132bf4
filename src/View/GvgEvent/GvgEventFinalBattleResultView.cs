/*
 * Sets up the lower part of the final battle result screen for each event state. Every method
 * activates the result data view and calls its SetFinalBattleUI. The not-entry case passes null
 * ranking data, and the collection case passes 0 as the selected guild number. Only the collection
 * and result cases start the two-page scroll selector and show its pager, and only the result case
 * fills and shows the guild result parent view. These methods only switch objects on, never off.
 */
using UnityEngine;
using Alice.Model.GvgEvent;
using Alice.View.Common;
using Alice.Model.Guild;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルド対抗イベント：大競技場正賽結果：ギルド検索表示下
    /// View全体
    /// </summary>
    public class GvgEventFinalBattleResultView : MonoBehaviour
    {
        /// <summary>
        /// Shown only by SetUIForCollection.
        /// </summary>
        [SerializeField] private GameObject gvgEventBattleResultInProgressObject;
        /// <summary>
        /// Filled and shown only by SetUIForResult.
        /// </summary>
        [SerializeField] private GvgEventBattleGuildResultParentView gvgEventBattleGuildResultParentView;
        [SerializeField] private GvgEventResultDataView gvgEventResultDataView;
        /// <summary>
        /// The page selector and pager are set up only by SetUIForCollection and SetUIForResult.
        /// </summary>
        [SerializeField] private ScrollSnapSelector scrollSnapSelector;
        [SerializeField] private ScrollSnapPager scrollSnapPager;

        /// <summary>
        /// セレクタ部分
        /// </summary>
        private GameObject[] resultViewObject;

        /// <summary>
        /// 大競技場正賽(マップ)：未参加のギルド（ランキングデータに null を渡す）
        /// </summary>
        /// <param name="selectedGuildNum">Selected guild number.</param>
        public void SetUIForNotEntry(int selectedGuildNum)
        {
            gvgEventResultDataView.gameObject.SetActive(true);
            this.gvgEventResultDataView.SetFinalBattleUI(null, selectedGuildNum);
        }


        /// <summary>
        /// 大競技場正賽(マップ)：行き残れなかったギルド
        /// </summary>
        /// <param name="gvgEventRankingDataModel">Gvg event ranking data model.</param>
        /// <param name="selectedGuildNum">Selected guild number.</param>
        public void SetUIForNoChance(Alice.Model.GvgEvent.GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum)
        {
            gvgEventResultDataView.gameObject.SetActive(true);
            this.gvgEventResultDataView.SetFinalBattleUI(gvgEventRankingDataModel, selectedGuildNum);
        }

        /// <summary>
        /// 大競技場正賽(マップ)：予選ポイント、オープンチャレンジが開始した場合
        /// </summary>
        /// <param name="gvgEventRankingDataModel">Gvg event ranking data model.</param>
        public void SetUIForCollection(Alice.Model.GvgEvent.GvgEventRankingDataModel gvgEventRankingDataModel)
        {
            // ギルド値設定 
            gvgEventResultDataView.gameObject.SetActive(true);
            gvgEventBattleResultInProgressObject.SetActive(true);
            this.gvgEventResultDataView.SetFinalBattleUI(gvgEventRankingDataModel, 0);

			// セレクタ
			int selectorCount = 2;
			// A selector count of 2 is passed with the fixed values 1, 0 and 0; SetUIForResult
			// makes the same call.
			scrollSnapSelector.InitScrollSnapSelector(selectorCount, 1, 0, 0);
			scrollSnapPager.gameObject.SetActive(true);
        }

        /// <summary>
        /// 大競技場正賽開始前(マップ)
        /// </summary>
        /// <param name="gvgEventRankingDataModel">Gvg event ranking data model.</param>
        /// <param name="selectedGuildNum">Selected guild number.</param>
        public void SetUIBeforeUltimateBattle(Alice.Model.GvgEvent.GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum)
        {
            gvgEventResultDataView.gameObject.SetActive(true);
            this.gvgEventResultDataView.SetFinalBattleUI(gvgEventRankingDataModel, selectedGuildNum);
        }

        /// <summary>
        /// 大競技場正賽終賽直後(マップ)
        /// </summary>
        /// <param name="gvgEventRankingDataModel"></param>
        /// <param name="selectedGuildNum"></param>
        /// <param name="gvgEventSelectionScheduleModel"></param>
        /// <param name="ownGuildDataId"></param>
        public void SetUIForResult(Alice.Model.GvgEvent.GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum,
            GvgEventSelectionScheduleModel gvgEventSelectionScheduleModel, int ownGuildDataId)
        {

            // ギルド値設定 
            this.gvgEventResultDataView.gameObject.SetActive(true);
            this.gvgEventResultDataView.SetFinalBattleUI(gvgEventRankingDataModel, selectedGuildNum);

			// セレクタ
			int selectorCount = 2;

			// The parent view is filled before it is activated, and ownGuildDataId decides which
			// guild goes in the own panel.
			this.gvgEventBattleGuildResultParentView.SetUI(gvgEventSelectionScheduleModel, ownGuildDataId);
			this.gvgEventBattleGuildResultParentView.gameObject.SetActive(true);

			this.gvgEventResultDataView.gameObject.SetActive(true);

			scrollSnapSelector.InitScrollSnapSelector(selectorCount, 1, 0, 0);
			scrollSnapPager.gameObject.SetActive(true);
        }
    }
}
