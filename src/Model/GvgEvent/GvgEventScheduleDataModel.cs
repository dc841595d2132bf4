/*
 * Read-only view of an event's schedule: the notice, selection, ultimate-battle and daily-ranking
 * display periods, each given as a start and end DateTime read from the wrapped record.
 * IsTodayRankingDisplay is the only derived value, and it judges the daily-ranking display window
 * through DateUtil.
 */
using Alice.Data.GvgEvent;
using System;
using RenvaNix.Util;

namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// GVGイベントのスケジュールを表すモデル
    /// </summary>
    public class GvgEventScheduleDataModel
    {
        /// <summary>
        /// This is the backing record. Every date property returns its field unchanged, with no
        /// conversion or validation in this model.
        /// </summary>
        private GvgEventScheduleDataRecord gvgEventScheduleDataRecord;

        /// <summary>
        /// モデル用コンストラクタ
        /// </summary>
        /// <param name="gvgEventScheduleDataRecord"></param>
        public GvgEventScheduleDataModel(GvgEventScheduleDataRecord gvgEventScheduleDataRecord)
        {
            // The record is stored without validation. A null record makes every property, and
            // IsTodayRankingDisplay, throw when it is used.
            this.gvgEventScheduleDataRecord = gvgEventScheduleDataRecord;
        }

		/// <summary>
		/// ギルドバトル告知開始日時
		/// </summary>
		public DateTime NoticeStartDate { get { return gvgEventScheduleDataRecord.noticeStartDate; } }

        /// <summary>
        /// ギルドバトル告知終了日時
        /// </summary>
        public DateTime NoticeEndDate { get { return gvgEventScheduleDataRecord.noticeEndDate; } }

        /// <summary>
        /// ギルドバトル選出開始日時
        /// </summary>
        public DateTime SelectionStartDate { get { return gvgEventScheduleDataRecord.selectionStartDate; } }

        /// <summary>
        /// ギルドバトル選出終了日時
        /// </summary>
        public DateTime SelectionEndDate { get { return gvgEventScheduleDataRecord.selectionEndDate; } }
        
        /// <summary>
        /// 奥義争奪戦開始日時
        /// </summary>
        public DateTime UltimateBattleStartDate { get { return gvgEventScheduleDataRecord.ultimateBattleStartDate; } }
        
        /// <summary>
        /// 奥義争奪戦終了日時
        /// </summary>
        public DateTime UltimateBattleEndDate { get { return gvgEventScheduleDataRecord.ultimateBattleEndDate; } }
        
        /// <summary>
        /// 当日ランキング表示開始日時
        /// </summary>
        public DateTime DispRankingStartDate { get { return gvgEventScheduleDataRecord.dispRankingStartDate; } }
        
        /// <summary>
        /// 当日ランキング表示終了日時
        /// </summary>
        public DateTime DispRankingEndDate { get { return gvgEventScheduleDataRecord.dispRankingEndDate; } }

        /// <summary>
        /// 当日ランキング表示中か
        /// </summary>
        public bool IsTodayRankingDisplay()
        {
            // The answer comes entirely from DateUtil.AreBothDatesValid, applied to the display
            // start date and then the end date. This model adds no date comparison of its own.
            return DateUtil.AreBothDatesValid(DispRankingStartDate, DispRankingEndDate);
        }
    }
}
