/*
 * Shows one page of guild search results, together with the heading and navigation buttons around
 * it. UpdateGuildListView stores the view type and the full guild list, switches between the
 * result list and the no-match view, and asks CommonPagerParts for the first page of 10. That page
 * is handed to the GuildSearchViewList component on guildSearchViewList. PrevPage and NextPage
 * reuse the stored list and view type, so UpdateGuildListView has to run first; until then
 * guildModelList is null. The Set...View methods only change the heading text, and for Applying
 * and Recommend they also choose which of the two navigation buttons is visible.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルドリストスクロールビュー
    /// </summary>
    public class GuildListScrollView : MonoBehaviour
    {
        /// <summary>
        /// ギルド検索結果表示のタイプ
        /// </summary>
        public enum ViewType
        {
            /// <summary>
            /// ギルド名称検索
            /// </summary>
            NameSearch,

            /// <summary>
            /// 条件検索
            /// </summary>
            ConditionSearch,

            /// <summary>
            /// 加入申請中ギルド一覧
            /// </summary>
            Applying,
            
            /// <summary>
            /// 推薦ギルド一覧
            /// </summary>
            Recommend

        }
        
        /// <summary>
        /// GuildSearchViewList
        /// ギルド検索一覧を表示するビュー
        /// </summary>
        [SerializeField]
        private GameObject guildSearchViewList;
        
        /// <summary>
        /// GuildSearchNoMatched
        /// ギルド検索結果が0件だった場合のビュー
        /// </summary>
        [SerializeField]
        private GameObject guildSearchNoMatched;
        
        /// <summary>
        /// GuildSearchResultHeadingText
        /// ギルド検索結果（見出し）のテキスト
        /// </summary>
        [SerializeField]
        private Text guildSearchResultHeadingText;
        
        /// <summary>
        /// JoinRequestListViewButton
        /// 加入申請一覧画面へ遷移するボタンのビュー
        /// </summary>
        [SerializeField]
        private GameObject joinRequestListViewButton;
        
        /// <summary>
        /// RecommendedListViewButton
        /// 推薦ギルド一覧画面へ遷移するボタンのビュー
        /// </summary>
        [SerializeField]
        private GameObject recommendedListViewButton;
        
        /// <summary>
        /// PagerParts
        /// 共通ページャーパーツ
        /// </summary>
        [SerializeField]
        private CommonPagerParts PagerParts;
        
        /// <summary>
        /// GuildSearchViewType
        /// リストに表示する画面↑参照
        /// </summary>
        private GuildSearchViewType guildSearchViewType;
        
        /// <summary>
        /// GuildModelList
        /// ギルド情報リスト
        /// </summary>
        private List<GuildModel> guildModelList;

        /// <summary>
        /// 名称検索結果（見出し）を更新します。
        /// </summary>
        public void SetNameSearchResultView()
        {
            SetGuildSearchResultHeadingText(ViewType.NameSearch);
        }

        /// <summary>
        /// 条件検索結果（見出し）を更新します。
        /// </summary>
        public void SetConditionSearchResultView()
        {
            SetGuildSearchResultHeadingText(ViewType.ConditionSearch);
        }

        /// <summary>
        /// 加入申請一覧画面へ遷移する見出しを更新します。
        /// </summary>
        public void SetJoinRequestView()
        {
            // Passing true shows the recommended-list button and hides the join-request button, so
            // the user can move to the other list. The name and condition search views leave both
            // buttons as they were.
            SetGuildSearchResultHeadingText(ViewType.Applying);
            OnSetGuildListViewButtonTypeView(true);
        }
        
        /// <summary>
        /// 推薦ギルド一覧画面へ遷移する見出しを更新します。
        /// </summary>
        public void SetRecommendView()
        {
            // Mirror of the Applying case: passing false shows joinRequestListViewButton and hides
            // recommendedListViewButton.
            SetGuildSearchResultHeadingText(ViewType.Recommend);
            OnSetGuildListViewButtonTypeView(false);
        }

        /// <summary>
        /// ギルドリストを更新します。
        /// </summary>
        /// <param name="guildSearchViewType">ギルド検索情報画面タイプ</param>
        /// <param name="guildModelList">ギルド情報リスト</param>
        public void UpdateGuildListView(
            GuildSearchViewType guildSearchViewType,
            List<GuildModel> guildModelList)
        {
            this.guildSearchViewType = guildSearchViewType;

            // Any() is true when at least one guild is present, and that flag picks the list view
            // over the no-match view. A null list makes Any() throw here, before any view changes.
            bool hasGuildSearchInformation = guildModelList.Any();
            OnSetGuildSearchNoMatchedView(hasGuildSearchInformation);
            // The full list is kept so that PrevPage and NextPage can page through it without the
            // caller passing it again.
            this.guildModelList = guildModelList; 
            
            // 第一ページ目をpagerにセットします。
            var PagerModelList = PagerParts.InitPager(10, guildModelList);
   
            // ギルド検索結果を表示する
            this.guildSearchViewList.GetComponent<GuildSearchViewList>()
                .OnSetGuildSearchViewList(
                    guildSearchViewType,
                    PagerModelList);
        }

        /// <summary>
        /// ギルド検索した結果画面の検索結果見出しのテキストを更新します。
        /// </summary>
        /// <param name="viewType">ギルド検索結果表示のタイプ</param>
        public void SetGuildSearchResultHeadingText(ViewType viewType)
        {
            // A value outside the four cases, such as an integer cast to ViewType, leaves the
            // heading text as it was.
            switch (viewType)
            {
                case ViewType.NameSearch:
                    this.guildSearchResultHeadingText.text = "公會名稱搜尋結果";
                    break;
                case ViewType.ConditionSearch:
                    this.guildSearchResultHeadingText.text = "條件搜尋結果";
                    break;
                case ViewType.Applying:
                    this.guildSearchResultHeadingText.text = "申請中公會";
                    break;
                case ViewType.Recommend:
                    this.guildSearchResultHeadingText.text = "推薦公會";
                    break;
            }
        }

        /// <summary>
        /// 加入申請一覧・推薦ギルド一覧 のビューを更新します。
        /// </summary>
        /// <param name="isJoinRequest">するかしないかのフラグ</param>
        public void OnSetGuildListViewButtonTypeView(bool isJoinRequest)
        {
            // True hides the join-request button and shows the recommended-list button; false does
            // the reverse. Either way exactly one of the two is active after each call.
            this.joinRequestListViewButton.SetActive(!isJoinRequest);
            this.recommendedListViewButton.SetActive(isJoinRequest);
        }

        /// <summary>
        /// ギルド検索結果が0件だった時のビューの表示を更新します。
        /// ギルド検索結果/マッチしたギルド情報なしのリストビュー
        /// </summary>
        public void OnSetGuildSearchNoMatchedView(bool isMatched)
        {
            // isMatched comes from Any() in UpdateGuildListView. True shows the list and hides the
            // no-match view, and false does the opposite.
            this.guildSearchNoMatched.SetActive(!isMatched);
            this.guildSearchViewList.SetActive(isMatched);
        }
        
        /// <summary>
        /// ページャーの「＜」を押下した時の遷移先のビューを制御する関数
        /// つまり前のページへ遷移する
        /// </summary>
        public void PrevPage()
        {
            // The pager receives the whole stored list and returns the page before its current
            // one. That page goes through the same GuildSearchViewList call as in
            // UpdateGuildListView, which rebuilds the shown rows.
            var PagerModelList = PagerParts.OnSetCommonPagerPrevArrowButton(guildModelList);
   
            this.guildSearchViewList.GetComponent<GuildSearchViewList>()
                .OnSetGuildSearchViewList(
                    guildSearchViewType,
                    PagerModelList);
        }
        
        /// <summary>
        /// ページャーの「＞」を押下した時の遷移先のビューを制御する関数
        /// つまり次のページへ遷移する
        /// </summary>
        public void NextPage()
        {
            // Same flow as PrevPage, but the pager returns the page after its current one.
            var PagerModelList = PagerParts.OnSetCommonPagerNextArrowButton(guildModelList);
   
            this.guildSearchViewList.GetComponent<GuildSearchViewList>()
                .OnSetGuildSearchViewList(
                    guildSearchViewType,
                    PagerModelList);
        }
    }
}
