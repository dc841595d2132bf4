/*
 * Holds the state of a paged GvG event ranking screen: the viewer's guild id, config and tutorial
 * models, the current tab mode, the page number and the list to display. Set Mode and PageNo
 * before calling SetGuildRankingGuildModelList, because it places the fetched page's entries
 * according to them. Switching tabs with SetModeType resets the page to 1. The stored list is
 * padded with nulls, so each entry sits at its absolute rank position and the list spans the
 * allowed number of pages.
 */
using System.Collections.Generic;
using Alice.Model.Config;
using Alice.Model.Tutorial;

namespace Alice.Model.Guild
{
    public class GuildGvgEventRankingModel
    {
        /// <summary>
        /// タブのモード
        /// </summary>
        public enum ModeType
        {
            /// <summary>
            /// 全体ランキング
            /// </summary>           
            AllRanking = 0,
            /// <summary>
            /// 自ギルドのランキング
            /// </summary>
            SelfRanking,
        }

        /// <summary>
        /// ギルドリスト
        /// </summary>
        public List<GuildGvgEventRankingGuildModel> GuildGvgEventRankingGuildModelList { get; private set; }

        /// <summary>
        /// 個人のギルドDataId
        /// </summary>
        public int GuildDataId { get; private set; }

        /// <summary>
        /// ギルドデータがあるかどうか
        /// </summary>
        public bool IsGuildDataIdExist { get { return GuildDataId != 0; } }

        /// <summary>
        /// ギルド設定
        /// </summary>
        public GuildConfigModel GuildConfigModel { get; private set; }

        /// <summary>
        /// 初心者ガイドモデル
        /// </summary>
        public MiniTutorialModel MiniTutorialModel { get; private set; }

        /// <summary>
        /// タブモード設定
        /// </summary>
        public ModeType Mode { get; private set; }

        /// <summary>
        /// ページ番号
        /// </summary>
        public int PageNo { get; private set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildGvgEventRankingModel(int guildDataId, GuildConfigModel guildConfigModel, MiniTutorialModel miniTutorialModel)
        {
            this.GuildDataId = guildDataId;
            this.GuildConfigModel = guildConfigModel;
            this.MiniTutorialModel = miniTutorialModel;
            GuildGvgEventRankingGuildModelList = new List<GuildGvgEventRankingGuildModel>();
            Mode = ModeType.AllRanking;
            // A new model starts on page 1 of the overall ranking tab with an empty list.
            InitializePageNo();
        }

        /// <summary>
        /// ギルドのリストを作る
        /// </summary>
        public void SetGuildRankingGuildModelList(int resMaxPageNo, List<GuildGvgEventRankingGuildModel> list)
        {
            // resMaxPageNo is the page count reported alongside the fetched entries. It caps how
            // far the list is padded with trailing nulls.
            GuildGvgEventRankingGuildModelList = ConvertListForPager(Mode, PageNo, resMaxPageNo, list);
        }

        /// <summary>
        /// モード変更
        /// </summary>
        public void SetModeType(ModeType modeType)
        {
            Mode = modeType;
            // Every tab change returns to page 1, including setting the same mode again.
            InitializePageNo();
        }

        /// <summary>
        /// ページングで使用
        /// </summary>
        public void PrevPage()
        {
            // Neither PrevPage nor NextPage checks bounds. For example, calling PrevPage on page 1
            // leaves PageNo at 0.
            PageNo -= 1;
        }

        /// <summary>
        /// ページングで使用
        /// </summary>
        public void NextPage()
        {
            PageNo += 1;
        }


        #region private

        /// <summary>
        /// ページ番号を初期化
        /// </summary>
        private void InitializePageNo()
        {
            PageNo = 1;
        }

        /// <summary>
        /// ページングで使用する
        /// </summary>
        private List<GuildGvgEventRankingGuildModel> ConvertListForPager(ModeType modeType, int nowPage, int resMaxPageNo, List<GuildGvgEventRankingGuildModel> addGuildGvgEventRankingGuildModelList )
        {
            //リストの残りを、Null値で詰める
            var endPage = 0;
            // endPage is the number of pages the final list must cover. Any mode not listed leaves
            // it at 0.
            switch (modeType)
            {
                case ModeType.AllRanking:
                    // The overall tab is capped at GuildDefine.limitRankingPageNum. With a limit
                    // of 5, resMaxPageNo 3 gives 3 and resMaxPageNo 8 gives 5.
                    endPage = resMaxPageNo >= global::Alice.Config.GuildDefine.limitRankingPageNum ? global::Alice.Config.GuildDefine.limitRankingPageNum : resMaxPageNo;
                    break;
                case ModeType.SelfRanking:
                    // The self tab never covers more than one page: resMaxPageNo 0 stays 0, and
                    // any value of 1 or more gives 1.
                    endPage = resMaxPageNo >= 1 ? 1 : resMaxPageNo;
                    break;
            }
            // Leading nulls fill the slots of all earlier pages. On page 3 with 20 items per page,
            // indices 0 to 39 are null and the fetched entries start at index 40.
            var list = new List<GuildGvgEventRankingGuildModel>();
            //追加
            for (var i = 0; i < (nowPage - 1) * global::Alice.Config.GuildDefine.maxRankingListItemPerPage; i++)
            {
                list.Add(null);
            }
            foreach (var model in addGuildGvgEventRankingGuildModelList)
            {
                // Fetched entries are appended in the order given, with no check against the
                // items-per-page size.
                list.Add(model);
            }
            // Trailing nulls pad the list up to endPage times items per page, skipping indices
            // already filled. For example, endPage 3 with 20 per page and 50 items so far adds 10
            // nulls to reach 60. A list that is already longer is left as it is.
            for (var i = 0; i < endPage * global::Alice.Config.GuildDefine.maxRankingListItemPerPage; i++)
            {
                if (list.Count > i)
                {
                    continue;
                }
                list.Add(null);
            }
            return list;
        }

        #endregion
    }
}
