/*
 * Shows the GvG guild ranking screen, with the overall list and the own-guild list in separate
 * scroll views. The caller first sets the ranking type, which picks the visible scroll view and
 * the not-entered notice and hides the pager. The caller then passes the API response, which fills
 * the scroll view matching the stored type and, for the overall list, shows and initialises the
 * pager. A separate method writes the time-slot label onto the time-shift button, and the page
 * getters read the pager's state.
 */
using System.Linq;
using Alice.Data.GvgEvent;
using Alice.Model.GvgEvent;
using Alice.Net.Http.GvgEvent;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Config;
using Alice.Net.Http.Common;
using Aries.Common;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルド戦ランキングリスト表示パーツ
    /// </summary>
    public class GvgEventRankingView : MonoBehaviour
    {
        #region inspector

        /// <summary>
        /// 未エントリー時の表示
        /// </summary>
        [SerializeField] private GameObject NotEntryParts;

        /// <summary>
        /// タイムシフト ボタン テキスト
        /// </summary>
        [SerializeField]
        private Text timeShiftButtonText;

        /// <summary>
        /// ページャー表示オブジェクト
        /// </summary>
        [SerializeField] private GameObject Pager;

        /// <summary>
        /// ギルドランキング全体ランキングスクロールビュー
        /// </summary>
        [SerializeField] private GvgEventTopRankingScrollView gvgEventTopRankingScrollView;

        /// <summary>
        /// ギルドランキング自ギルドランキングスクロールビュー
        /// </summary>
        [SerializeField] private GvgEventSelfRankingScrollView gvgEventSelfRankingScrollView;

        #endregion

        /// <summary>
        /// 現在表示しているギルドバトルのランキングタイプ
        /// </summary>
        private Controller.GvgEvent.GvgEventRankingTypeEnum GvgEventRankingType { get; set; }

        /// <summary>
        /// ランキングタイプを設定する
        /// </summary>
        /// <param name="gvgEventRankingType">ランキングタイプ</param>
        /// <param name="entryStatus">エントリー状態</param>
        public void SetGvgEventRankingType(Controller.GvgEvent.GvgEventRankingTypeEnum gvgEventRankingType, GvgEventEntryStatus entryStatus)
        {
            // The type is stored because SetGvgEventRankingView, called later, uses it to decide
            // which scroll view to fill.
            GvgEventRankingType = gvgEventRankingType;
            // The not-entered notice appears only for the own-guild ranking when the entry status
            // is NotEntry. The overall ranking never shows it.
            NotEntryParts.SetActive(gvgEventRankingType == Controller.GvgEvent.GvgEventRankingTypeEnum.Self && entryStatus == GvgEventEntryStatus.NotEntry);
            // The pager stays hidden until SetGvgEventRankingView receives a non-empty response
            // for the overall ranking.
            Pager.SetActive(false);
            // Each scroll view is active only for its own type, so any type other than Top or Self
            // hides both.
            gvgEventTopRankingScrollView.gameObject.SetActive(gvgEventRankingType == Controller.GvgEvent.GvgEventRankingTypeEnum.Top);
            gvgEventSelfRankingScrollView.gameObject.SetActive(gvgEventRankingType == Controller.GvgEvent.GvgEventRankingTypeEnum.Self);
        }

        /// <summary>
        /// ギルドランキング表示状態を設定する
        /// </summary>
        /// <param name="res">Apiレスポンス</param>
        public void SetGvgEventRankingView(GetGvgEventRankingRes res, bool isRankingInBattleTerm)
        {
            // A null response, a null list or an empty list returns at once. The pager stays
            // hidden and the scroll views keep whatever rows they had.
            if (res == null || res.gvgEventRankingDataList == null || res.gvgEventRankingDataList.Count() <= 0)
            {
                return;
            }

            // タブ、リストの設定
            switch (GvgEventRankingType)
            {
                // The array is handed to the scroll view before its rows are filled. A type other
                // than Top or Self fills no list.
                case Controller.GvgEvent.GvgEventRankingTypeEnum.Top:
                    gvgEventTopRankingScrollView.SetData(
                        res.gvgEventRankingDataList, isRankingInBattleTerm);
                    gvgEventTopRankingScrollView.SetScrollView();
                    break;
                case Controller.GvgEvent.GvgEventRankingTypeEnum.Self:
                    gvgEventSelfRankingScrollView.SetData(
                        res.gvgEventRankingDataList, isRankingInBattleTerm);
                    gvgEventSelfRankingScrollView.SetScrollView();
                    break;
            }

            // Only the overall ranking is paged; the own-guild ranking has no pages.
            Pager.SetActive(GvgEventRankingType == Controller.GvgEvent.GvgEventRankingTypeEnum.Top);
            // The pager is initialised from the response even for the own-guild ranking, when the
            // pager object is inactive.
            var pagerParts = Pager.GetComponent<CommonPagerParts>();
            pagerParts.InitPager(res.pageNo, res.maxPageNo);
            pagerParts.ViewPager(res.pageNo);
        }

        /// <summary>
        /// Turns a time-slot number into the button label. The config's time-table labels are read
        /// and a fixed label is put in front, so 0 selects that label and n selects the nth config
        /// label. With three config labels, valid values are 0 to 3.
        /// </summary>
        public void SetTimeShiftButtonText(int gvgTimeType)
        {
            var configModel = AriesSingleton<ConfigRepository>.Instance.GetGvgConfig();
            var timeShiftStringList = configModel.GvgTimeTableStringList;
            timeShiftStringList.Insert(0, "綜合");
            timeShiftButtonText.text = timeShiftStringList[gvgTimeType];
        }


        /// <summary>
        /// 次回ギルドバトルランキングに遷移した時にスクロール位置を初期化する
        /// </summary>
        public void ResetScrollViewPosition(Controller.GvgEvent.GvgEventRankingTypeEnum gvgEventRankingType)
        {
            // Only the scroll view for the given type is reset; the stored ranking type is neither
            // read nor changed.
            switch (gvgEventRankingType)
            {
                case Controller.GvgEvent.GvgEventRankingTypeEnum.Top:
                    gvgEventTopRankingScrollView.ResetPosition();
                    break;
                case Controller.GvgEvent.GvgEventRankingTypeEnum.Self:
                    gvgEventSelfRankingScrollView.ResetPosition();
                    break;
            }
        }

        /// <summary>
        /// 現在のページ数を取得する
        /// </summary>
        /// <returns>現在のページ数</returns>
        public int GetCurrentPage()
        {
            // Page values come from the pager, so they reflect the last response that got past the
            // checks in SetGvgEventRankingView.
            var pagerParts = Pager.GetComponent<CommonPagerParts>();
            return pagerParts.CurrentPage;
        }

        /// <summary>
        /// 最大のページ数を取得する
        /// </summary>
        /// <returns>最大のページ数</returns>
        public int GetMaxPage()
        {
            var pagerParts = Pager.GetComponent<CommonPagerParts>();
            return pagerParts.MaxPageNum;
        }

    }
}
