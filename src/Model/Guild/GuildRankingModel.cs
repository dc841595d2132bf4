/*
 * Holds the guild ranking screen's state: period, mode (AllRanking or SelfRanking), rank tier,
 * page and the entries to show. It starts on the daily all-ranking view at the config's highest
 * rank, on page 1, and any change of mode, period or rank resets the page to 1.
 * SetGuildRankingGuildModelList reshapes fetched entries using the current Mode and PageNo, so
 * both must be set before a fetched page is stored.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Config;
using Alice.Model.Tutorial;

namespace Alice.Model.Guild
{
    public class GuildRankingModel
    {
        public GuildRankingModel(GuildDataModel ownGuildDataModel,
                                 GuildConfigModel guildConfigModel,
                                 MiniTutorialModel miniTutorialModel)
        {
            OwnGuildDataModel = ownGuildDataModel;

            GuildConfigModel = guildConfigModel;

            MiniTutorialModel = miniTutorialModel;

            GuildRankingGuildModelList = new List<GuildRankingGuildModel>();

            Period = PeriodType.DayRanking;

            Mode = ModeType.AllRanking;

            // Rank is used as a key into GuildConfigModel.RankDictionary by RankText, so any value
            // set here must be a key of that dictionary.
            Rank = guildConfigModel.HighestRank;

            initializePageNo();
        }

        public List<GuildRankingGuildModel> GuildRankingGuildModelList { get; private set; }

        public GuildDataModel OwnGuildDataModel { get; private set; }

        public GuildConfigModel GuildConfigModel { get; private set; }

        public MiniTutorialModel MiniTutorialModel { get; private set; }

        public PeriodType Period { get; private set; }

        public ModeType Mode { get; private set; }

        public int Rank { get; private set; }

        public int PageNo { get; private set; }

        public string RankText
		{
			get { return GuildConfigModel.RankDictionary[Rank]; }
		}

		public string PeriodText
		{
			get
			{
				switch(Period)
				{
					case PeriodType.DayRanking:
						return "每日";
					case PeriodType.WeekRanking:
						return "每週";
					case PeriodType.MonthRanking:
						return "每個月";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Replaces the whole list; resMaxPageNo limits how many pages of padding are added in
		/// AllRanking mode.
		/// </summary>
		public void SetGuildRankingGuildModelList(int resMaxPageNo, List<GuildRankingGuildModel> list)
        {
            GuildRankingGuildModelList = ConvertListForPager(Mode, PageNo, resMaxPageNo, list);
        }

		public void SetModeType(ModeType modeType)
		{
			Mode = modeType;

			initializePageNo();
		}

		public void SetPeriodType(PeriodType periodType)
		{
			Period = periodType;

			initializePageNo();
		}

		public void SetRank(int rank)
		{
			Rank = rank;

			initializePageNo();
		}

		/// <summary>
		/// 前のページをめくる
		/// </summary>
		public void PrevPage()
		{
			// Nothing here bounds PageNo, so the caller keeps it at 1 or above and within the page
			// count that ConvertListForPager pads to.
			PageNo -= 1;
		}

		/// <summary>
		/// 次のページをめくる
		/// </summary>
		public void NextPage()
		{
			PageNo += 1;
		}

		/// <summary>
		/// ページ数を初期化する
		/// </summary>
		private void initializePageNo()
		{
			PageNo = 1;
		}

        /// <summary>
        /// リストをページングに合わせて変換する
        /// </summary>
        /// <returns>The list for pager.</returns>
        private List<GuildRankingGuildModel> ConvertListForPager(ModeType modeType, int nowPage, int resMaxPageNo, List<GuildRankingGuildModel> addGuildRankingGuildModelList)
        {
            // 一画面２０件 ページ数 ＊ 一画面の件数 ＋ 最大画面件数分のリストを作成
            // 全体ランキングの場合は最大５ページ自分のランキングの場合は最大1ページ

            var maxPageNo = 0;

            // maxPageNo is the total page count the result is padded to. In AllRanking it is the
            // smaller of resMaxPageNo and limitRankingPageNum, and in SelfRanking it is 1. Any
            // other mode leaves it at 0, which adds no padding.
            switch (modeType)
            {
                case ModeType.AllRanking:

                    maxPageNo = resMaxPageNo >= global::Alice.Config.GuildDefine.limitRankingPageNum ? global::Alice.Config.GuildDefine.limitRankingPageNum : resMaxPageNo;

                    break;
                case ModeType.SelfRanking:

                    maxPageNo = 1;

                    break;
            }

            // ページング用のリストを作る
            var list = new List<GuildRankingGuildModel>();

            // Leading nulls fill the slots of earlier pages so that each received entry sits at
            // its absolute index; with 10 items per page and nowPage 3, 20 nulls come first and
            // the entries start at index 20.
            for (int i = 0; i < (nowPage - 1) * global::Alice.Config.GuildDefine.maxRankingListItemPerPage; i++)
            {
                list.Add(null);
            }

            foreach (var guildRankingGuildModel in addGuildRankingGuildModelList)
            {
                list.Add(guildRankingGuildModel);
            }

            // Pads with nulls up to maxPageNo pages in total but never trims: with 10 per page,
            // maxPageNo 5 and 30 items already present, indices 30 to 49 become null, while a
            // longer list is left as is.
            for (int i = 0; i < maxPageNo * global::Alice.Config.GuildDefine.maxRankingListItemPerPage; i++)
            {
                if (list.Count <= i)
                {
                    list.Add(null);
                }
            }

            return list;
        }

        /// <summary>
        /// 検索モードタイプ
        /// </summary>
        public enum ModeType
		{
			AllRanking,	//!< 全体ランキング
			SelfRanking,	//!< 自分のランキング
		}

		/// <summary>
		/// 期間タイプ
		/// </summary>
		public enum PeriodType
		{
			DayRanking,	//!< 日ランキング
			WeekRanking,	//!< 週ランキング
			MonthRanking,	//!< 月ランキング
		}

    }
}
