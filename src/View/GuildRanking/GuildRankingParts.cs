/*
 * Sets up the guild ranking screen from a GuildRankingModel. Initialize first updates the menu
 * tabs for the model's mode and for whether the player's guild exists, then runs the mode-specific
 * setup. That setup chooses between the ranking list and the no-match view. For the self view, it
 * also shows the guild's last rank badge and may hide the join button. The list itself is filled
 * separately by UpdateListView, PrevPage and NextPage. Each of them passes
 * GuildRankingGuildModelList to the shared CommonPagerParts and rebuilds the scroll view from what
 * the pager returns.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.GuildRanking {
    /// <summary>
    /// ギルドランキングPlayerInfoプレファブ
    /// </summary>
    public class GuildRankingParts : MonoBehaviour {
        #region フィールド
        /// <summary>
        /// ギルドランキングメニュープレファブインスタンス
        /// </summary>
        [SerializeField]
        private GuildRankingMenuParts guildRankingMenuParts;

        /// <summary>
        /// ギルドランキングリストスクロールビュー
        /// </summary>
        [SerializeField]
        private GameObject guildRankingListScrollView;

        /// <summary>
        /// ギルドランキングリアルタイムマッチング無しビュー
        /// </summary>
        [SerializeField]
        private GameObject guildNoMatched;

        /// <summary>
        /// ページャープレファブ
        /// </summary>
        [SerializeField]
        private CommonPagerParts PagerParts;
        #endregion

        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="guildRankingModel">ギルドランキングModel</param>
        public void Initialize(GuildRankingModel guildRankingModel) {
            // The menu is updated before the mode branch, so the image and join-button changes
            // made by InitializeWhenSelfRanking are applied on top of it.
            guildRankingMenuParts.OnSetGuildRankingMenuViewType(guildRankingModel.Mode, guildRankingModel.OwnGuildDataModel.Exists);

            // A mode other than these two gets only the menu update above.
            switch (guildRankingModel.Mode) {
                case GuildRankingModel.ModeType.AllRanking:
                    InitializeWhenAllRanking();
                    break;

                case GuildRankingModel.ModeType.SelfRanking:
                    InitializeWhenSelfRanking(guildRankingModel);
                    break;
            }
        }

        /// <summary>
        /// 初期化（全体ランキング時）
        /// ※全体ランキング表示ボタンを選択した時に呼ばれる
        /// </summary>
        private void InitializeWhenAllRanking() {
            // The full ranking always shows the list view, whether or not the player's guild
            // exists.
            SetguildRankingListView(true);
        }

        /// <summary>
        /// 初期化（自ギルドランキング時）
        /// ※自ギルドランク表示ボタンを選択した時に呼ばれる
        /// </summary>
        private void InitializeWhenSelfRanking(GuildRankingModel guildRankingModel) {
            // With no guild of its own, the self view shows the no-match view instead of the list.
            SetguildRankingListView(guildRankingModel.OwnGuildDataModel.Exists);

            // 段位表示
            if (guildRankingModel.OwnGuildDataModel.Exists) {
                // LastRank is used directly as the index into the rank image array, so a value
                // outside that array hides every badge.
                guildRankingMenuParts.SetGuildRankImageViewType(guildRankingModel.OwnGuildDataModel.LastRank);
            }

            //参加するボタンを表示するかどうか
            if (!guildRankingModel.OwnGuildDataModel.Exists && !guildRankingModel.MiniTutorialModel.HasGuildReleased) {
                // The join button is hidden only when there is no own guild and HasGuildReleased
                // is false. In every other case it is left as it was.
                guildRankingMenuParts.HideJoinButton();
            }
        }

        /// <summary>
        /// フィルター画面ボタンのテキスト情報を元にメニュー用テキストを構成してセットする
        /// </summary>
        /// <param name="guildRankingModel">ギルドランキングModel</param>
        public void SetFilterButtonText(GuildRankingModel guildRankingModel) {
            guildRankingMenuParts.SetFilterButtonText(guildRankingModel.RankText, guildRankingModel.PeriodText);
        }

        /// <summary>
        /// ギルドランキングリアルマッチ認知度によってViewを切り替える
        /// </summary>
        /// <param name="isMatched">リアルマッチ認知度</param>
        public void SetguildRankingListView(bool isMatched) {
            // The two objects are always set to opposite states, so exactly one of them is
            // visible.
            guildNoMatched.SetActive(!isMatched);
            guildRankingListScrollView.SetActive(isMatched);
        }

        /// <summary>
        /// リストビュー更新
        /// </summary>
        public void UpdateListView(GuildRankingModel guildRankingModel)
        {
            // InitPager receives 20 and the full list, and its result is the data the scroll view
            // is built from. The scroll view object must carry a GuildRankingListScrollView
            // component.
            var updateData = PagerParts.InitPager<GuildRankingGuildModel>(20, guildRankingModel.GuildRankingGuildModelList);
            guildRankingListScrollView.GetComponent<GuildRankingListScrollView>().Initialize(updateData);
        }

        /// <summary>
        /// ページャー処理(戻る)
        /// </summary>
        /// <param name="guildRankingModel">ギルドランキングModel</param>
        public void PrevPage(GuildRankingModel guildRankingModel) {
            // No page number is passed in. Only the whole list goes to the pager, and the scroll
            // view is rebuilt from what the pager returns.
            var initData = PagerParts.OnSetCommonPagerPrevArrowButton<GuildRankingGuildModel>(guildRankingModel.GuildRankingGuildModelList);
            guildRankingListScrollView.GetComponent<GuildRankingListScrollView>().Initialize(initData);
        }

        /// <summary>
        /// ページャー処理(進む)
        /// </summary>
        /// <param name="guildRankingModel">ギルドランキングModel</param>
        public void NextPage(GuildRankingModel guildRankingModel) {
            // Works like PrevPage, but uses the pager's next-arrow call.
            var initData = PagerParts.OnSetCommonPagerNextArrowButton<GuildRankingGuildModel>(guildRankingModel.GuildRankingGuildModelList);
            guildRankingListScrollView.GetComponent<GuildRankingListScrollView>().Initialize(initData);
        }
        #endregion
    }
}
