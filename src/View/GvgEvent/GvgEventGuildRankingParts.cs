/*
 * Shows a guild's GvG ranking list inside the ranking popup and pages through it. Initialize uses
 * the model's mode to decide whether the list or the no-match placeholder is visible.
 * UpdateListView gives the model's full guild list to the shared pager and fills the scroll view
 * with what the pager returns. PrevPage and NextPage ask the pager for the neighbouring page of
 * the same list and refill the scroll view with it.
 */
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルドのGvgイベントランキングのパーツ
    /// </summary>
    public class GvgEventGuildRankingParts : MonoBehaviour
    {
        /// <summary>
        /// ギルドリストスクロールビュー
        /// </summary>
        [SerializeField]
        private GvgEventGuildRankingListScrollView gvgEventGuildRankingListScrollView;

        /// <summary>
        /// ギルドがない場合のオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject guildNoMatched;

        /// <summary>
        /// ページャー
        /// </summary>
        [SerializeField]
        private CommonPagerParts pagerParts;

        /// <summary>
        /// 表示の初期化処理
        /// </summary>
        /// <param name="guildGvgEventRankingModel">ギルドのGvgイベントランキングモデル</param>
        public void Initialize(GuildGvgEventRankingModel guildGvgEventRankingModel)
        {
            // ランキングのモードに応じて表示を変える
            switch (guildGvgEventRankingModel.Mode)
            {
                // AllRanking always shows the list, while SelfRanking shows it only when the model
                // reports the own guild's data as present. Any other mode leaves the current
                // visibility unchanged.
                case GuildGvgEventRankingModel.ModeType.AllRanking:
                    InitializeWhenAllRanking();
                    break;
                case GuildGvgEventRankingModel.ModeType.SelfRanking:
                    InitializeWhenSelfRanking(guildGvgEventRankingModel);
                    break;
            }
        }

        /// <summary>
        /// イベント全ランキングの表示を初期化する
        /// </summary>
        private void InitializeWhenAllRanking()
        {
            SetguildRankingListView(true);
        }

        /// <summary>
        /// 本戦ランキングの表示を初期化する
        /// </summary>
        /// <param name="guildGvgEventRankingModel">ギルドのGvgイベントランキングモデル</param>
        private void InitializeWhenSelfRanking(GuildGvgEventRankingModel guildGvgEventRankingModel)
        {
            SetguildRankingListView(guildGvgEventRankingModel.IsGuildDataIdExist);
        }

        /// <summary>
        /// ランキングリストの表示状態
        /// </summary>
        /// <param name="isMatched">自身のギルドデータがあるかどうか</param>
        public void SetguildRankingListView(bool isMatched)
        {
            // The placeholder and the list are toggled as opposites, so exactly one of them is
            // visible after each call.
            guildNoMatched.SetActive(!isMatched);
            gvgEventGuildRankingListScrollView.gameObject.SetActive(isMatched);
        }

        /// <summary>
        /// ランキングリストを更新する
        /// </summary>
        /// <param name="guildGvgEventRankingModel">ギルドのGvgイベントランキングモデル</param>
        public void UpdateListView(GuildGvgEventRankingModel guildGvgEventRankingModel)
        {
            // The pager is called with 20 and the model's complete list. Its returned list, not
            // the full list, is what gets displayed.
            var modelList = pagerParts.InitPager(20, guildGvgEventRankingModel.GuildGvgEventRankingGuildModelList);

            // An empty result logs a warning and returns without touching the scroll view, so rows
            // from an earlier call stay as they were.
            if (modelList.Count == 0)
            {
                Debug.LogWarning("ランキングのリストがありません");
                return;
            }

            gvgEventGuildRankingListScrollView.Initialize(modelList);
        }

        /// <summary>
        /// ひとつ前のページの情報を表示する
        /// </summary>
        public void PrevPage(GuildGvgEventRankingModel guildGvgEventRankingModel)
        {
            // Unlike UpdateListView, the page returned here goes to the scroll view without an
            // empty check.
            var guildRankingList = pagerParts.OnSetCommonPagerPrevArrowButton(guildGvgEventRankingModel.GuildGvgEventRankingGuildModelList);
            gvgEventGuildRankingListScrollView.Initialize(guildRankingList);
        }

        /// <summary>
        /// ひとつ次のページの情報を表示する
        /// </summary>
        public void NextPage(GuildGvgEventRankingModel guildGvgEventRankingModel)
        {
            var guildRankingList = pagerParts.OnSetCommonPagerNextArrowButton(guildGvgEventRankingModel.GuildGvgEventRankingGuildModelList);
            gvgEventGuildRankingListScrollView.Initialize(guildRankingList);
        }
    }
}
