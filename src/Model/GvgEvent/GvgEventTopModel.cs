/*
 * Snapshot of the event top screen, built from one GetGvgEventDataRes. It holds the entry status,
 * event state, campaign IDs, guild ID, selected guild count, the three reward lists, and the
 * schedule, ranking and selection-schedule models. The scalar values and the lists are taken once
 * in the constructor.
 */
using Alice.Data.GvgEvent;
using Alice.Net.Http.GvgEvent;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// GVGイベントトップを表すモデル
    /// </summary>
    public class GvgEventTopModel
    {
        public GvgEventTopModel(GetGvgEventDataRes gvgEventDataRes)
        {
            // The raw integers are cast to the enums without a range check, so a value with no
            // named member is kept as an unnamed enum value.
            this.EntryStatus = (GvgEventEntryStatus)gvgEventDataRes.entryStatus;
            this.EventStateType = (GvgEventStateType)gvgEventDataRes.eventStateType;
            this.Status = gvgEventDataRes.status;
            this.IsInBattle = gvgEventDataRes.isInBattle;
            this.CurrentCampaignId = gvgEventDataRes.currentCampaignId;
            this.BeforeCampaignId = gvgEventDataRes.beforeCampaignId;
            this.GuildDataId = gvgEventDataRes.guildDataId;
            this.IsCalculateFinished = gvgEventDataRes.isCalculateFinished;
            this.SelectedGuildNum = gvgEventDataRes.selectedGuildNum;
            // ToList copies each reward array into a new list, so later changes to the response's
            // arrays do not reach these lists. A null array makes ToList throw
            // ArgumentNullException.
            this.GvgUltimateRewardMstList = gvgEventDataRes.gvgUltimateRewardMstList.ToList();
            this.GvgUltimateRankingRewardMstList = gvgEventDataRes.gvgUltimateRankingRewardMstList.ToList();
            this.GvgUltimateWinPointRewardMstList = gvgEventDataRes.gvgUltimateWinPointRewardMstList.ToList();

            // The schedule model is always created from whatever the response holds, while the
            // ranking and selection models below are optional.
            this.GvgEventScheduleDataModel = AriesSingleton<GvgEventScheduleDataModelFactory>.Instance.Create(gvgEventDataRes.gvgEventScheduleData);

            // Ranking data is optional. When it is absent, RankingDataModel stays null, and
            // callers must check for that.
            if (!object.ReferenceEquals(gvgEventDataRes.gvgEventRankingData, null))
            {
                RankingDataModel = AriesSingleton<GvgEventRankingDataModelFactory>.Instance.Create(gvgEventDataRes.gvgEventRankingData);
            }

            // Only the first entry is used, and with an empty array SelectionScheduleModel stays
            // null. The array itself must not be null, because its Length is read.
            if (gvgEventDataRes.selectionSchedule.Length > 0)
            {
                SelectionScheduleModel = AriesSingleton<GvgEventSelectionScheduleModelFactory>.Instance.Create(gvgEventDataRes.selectionSchedule[0]);
            }

            // The next selection schedule follows the same rule: its first entry is used, and with
            // an empty array the model stays null.
            if (gvgEventDataRes.nextSelectionSchedule.Length > 0)
            {
                NextSelectionScheduleModel = AriesSingleton<GvgEventSelectionScheduleModelFactory>.Instance.Create(gvgEventDataRes.nextSelectionSchedule[0]);
            }
        }

		/// <summary>
		/// 大戦エントリーステータス
		/// </summary>
		public GvgEventEntryStatus EntryStatus { get; private set; }

		/// <summary>
		/// ギルドイベント状態
		/// </summary>
		public GvgEventStateType EventStateType { get; private set; }

		/// <summary>
		/// ステータス値
		/// </summary>
		public int Status { get; private set; }

		/// <summary>
		/// バトル中かどうか
		/// </summary>
		public bool IsInBattle { get; private set; }

		/// <summary>
		/// 現在のキャンペーンID
		/// </summary>
		public int CurrentCampaignId { get; private set; }

		/// <summary>
		/// 前回のキャンペーンID
		/// </summary>
		public int BeforeCampaignId { get; private set; }

		/// <summary>
		/// ギルドデータID
		/// </summary>
		public int GuildDataId { get; private set; }

		/// <summary>
		/// ギルド大戦順位計算完了したか
		/// </summary>
		public bool IsCalculateFinished { get; private set; }

		/// <summary>
		/// 選出ギルド数
		/// </summary>
		public int SelectedGuildNum { get; private set; }

        /// <summary>
        /// イベントスケジュール情報
        /// </summary>
        public GvgEventScheduleDataModel GvgEventScheduleDataModel;
        
        /// <summary>
        /// 選出情報
        /// </summary>
        public GvgEventSelectionScheduleModel SelectionScheduleModel;

        /// <summary>
        /// 次回の選出情報
        /// </summary>
        public GvgEventSelectionScheduleModel NextSelectionScheduleModel;

        /// <summary>
        /// イベントランキング情報
        /// </summary>
        public GvgEventRankingDataModel RankingDataModel;

        /// <summary>
        /// ギルドイベント初参加報酬
        /// </summary>
        public List<GvgUltimateRewardMstList> GvgUltimateRewardMstList { get; private set; }

        /// <summary>
        /// ギルドイベント順位報酬
        /// </summary>
        public List<GvgUltimateRankingRewardMstList> GvgUltimateRankingRewardMstList { get; private set; }

        /// <summary>
        /// ギルドイベント勝利ポイント報酬
        /// </summary>
        public List<GvgUltimateWinPointRewardMstList> GvgUltimateWinPointRewardMstList { get; private set; }
    }
}
