/*
 * Read-only view of a guild's event ranking. It holds the overall rank and the rank within the
 * battle term, win points, event points, the ultimate-battle entry flag and the battle time type.
 * Each property reads the wrapped record when it is accessed.
 */
using Alice.Data.GvgEvent;

namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// GVGイベントのランキング情報を表すモデル
    /// </summary>
    public class GvgEventRankingDataModel
    {
        // ランキング情報
        private GvgEventRankingDataRecord gvgEventRankingDataRecord;

        /// <summary>
        /// モデル用コンストラクタ
        /// </summary>
        /// <param name="gvgEventRankingDataRecord"></param>
        public GvgEventRankingDataModel(GvgEventRankingDataRecord gvgEventRankingDataRecord)
        {
            // The record is stored without a null check, so a null record fails only later, when a
            // property is read.
            this.gvgEventRankingDataRecord = gvgEventRankingDataRecord;
        }

        /// <summary>
        /// 順位
        /// </summary>
        public int Ranking { get { return gvgEventRankingDataRecord.ranking; } }

        /// <summary>
        /// 勝敗数
        /// </summary>
        public int WinPoint { get { return gvgEventRankingDataRecord.winPoint; } }

        /// <summary>
        /// GVGポイント
        /// </summary>
        public long Point { get { return gvgEventRankingDataRecord.point; } }

        /// <summary>
        /// 本日の順位
        /// </summary>
        public int RankingInBattleTerm { get { return gvgEventRankingDataRecord.rankingInBattleTerm; } }

        /// <summary>
        /// 奥義争奪戦に参加しているか
        /// </summary>
        public bool IsEntryUltimateBattle { get { return gvgEventRankingDataRecord.isEntryUltimateBattle; } }

        /// <summary>
        /// ギルド順位
        /// </summary>
        public int Rank { get { return gvgEventRankingDataRecord.rank; } }

        /// <summary>
        /// ギルドバトル時間帯種別
        /// </summary>
        public int GvgTimeType { get { return gvgEventRankingDataRecord.gvgTimeType; } }
    }
}
