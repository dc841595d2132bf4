/*
 * Shows one page of the GvG main-battle matchup list from an API response. The records go to the
 * scroll view, which fills its rows, and the response's page number and page count go to the
 * CommonPagerParts on the Pager object. The page getters read back from that same pager, so they
 * reflect the last response shown.
 */
using System.Linq;
using Alice.Data.GvgEvent;
using Alice.Net.Http.GvgEvent;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Gvgイベント対戦表リスト表示パーツ
    /// </summary>
    public class GvgEventMainBattleListView : MonoBehaviour
    {
        #region inspector

        /// <summary>
        /// ページャー表示オブジェクト
        /// </summary>
        [SerializeField] private GameObject Pager;

        /// <summary>
        /// Gvgイベント対戦表リストスクロールビュー
        /// </summary>
        [SerializeField] private GvgEventMainBattleListScrollView gvgEventMainBattleListScrollView;

        #endregion

        #region public method

        /// <summary>
        /// Gvgイベント対戦表リストの表示状態を設定する
        /// </summary>
        /// <param name="isMainBattleFinished">Gvg本戦が終了しているかどうか</param>
        /// <param name="res">Apiレスポンス</param>
        public void SetGvgEventBattleListView(bool isMainBattleFinished, GetMainBattleGuildListRes res)
        {
            // The response array is turned into a new list before it is stored. SetData must come
            // before SetScrollView because the rows are filled from the stored data.
            gvgEventMainBattleListScrollView.SetData(
                isMainBattleFinished, res.gvgMainBattleGuildList.ToList());
            gvgEventMainBattleListScrollView.SetScrollView();

            // The pager component is looked up on every call, so the Pager object must carry a
            // CommonPagerParts. It is first initialised with the current and maximum page numbers
            // and then shown for the current page.
            var pagerParts = Pager.GetComponent<CommonPagerParts>();
            pagerParts.InitPager(res.pageNo, res.maxPageNo);
            pagerParts.ViewPager(res.pageNo);
        }

        /// <summary>
        /// リストの表示位置を初期化する
        /// </summary>
        public void ResetScrollViewPosition()
        {
            gvgEventMainBattleListScrollView.ResetPosition();
        }

        /// <summary>
        /// 現在のページ数を取得する
        /// </summary>
        /// <returns>現在のページ数</returns>
        public int GetCurrentPage()
        {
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

        #endregion
    }
}
