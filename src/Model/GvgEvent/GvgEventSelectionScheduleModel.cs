/*
 * Read-only view of one selection-schedule pairing between guilds A and B: battle start and end
 * times, the end flag, guild IDs, names, point totals, rankings and masters, and whether it is an
 * ultimate battle. Properties read the wrapped record when accessed, and IsGuildAVictory derives a
 * winner by comparing the two point totals.
 */
using Alice.Data.GvgEvent;
using System;

namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// GVGイベントの選出情報を表すモデル
    /// </summary>
    public class GvgEventSelectionScheduleModel
    {
        /// <summary>
        /// This is the backing record. The A and B properties read separate fields, and the point
        /// totals here are int, whereas the battle-list model uses long.
        /// </summary>
        private GvgEventSelectionScheduleRecord gvgEventSelectionScheduleRecord;

        /// <summary>
        /// モデル用コンストラクタ
        /// </summary>
        /// <param name="gvgEventSelectionScheduleRecord"></param>
        public GvgEventSelectionScheduleModel(GvgEventSelectionScheduleRecord gvgEventSelectionScheduleRecord)
        {
            // The record is accepted without a null check, so a null record fails only when a
            // property or IsGuildAVictory is used.
            this.gvgEventSelectionScheduleRecord = gvgEventSelectionScheduleRecord;
        }

        /// <summary>
        /// ギルドバトル開始時間
        /// </summary>
        public DateTime BattleStartTime { get { return gvgEventSelectionScheduleRecord.battleStartTime; } }
        
        /// <summary>
        /// ギルドバトル終了時間
        /// </summary>
        public DateTime BattleEndTime { get { return gvgEventSelectionScheduleRecord.battleEndTime; } }
        
        /// <summary>
        /// 終了フラグ
        /// </summary>
        public bool IsEndBattle { get { return gvgEventSelectionScheduleRecord.isEndBattle; } }
        
        /// <summary>
        /// ギルドデータID[A]
        /// </summary>
        public int GuildDataIdA { get { return gvgEventSelectionScheduleRecord.guildDataIdA; } }
        
        /// <summary>
        /// ギルドデータID[B]
        /// </summary>
        public int GuildDataIdB { get { return gvgEventSelectionScheduleRecord.guildDataIdB; } }

        /// <summary>
        /// ギルド名A
        /// </summary>
        public string GuildDataNameA { get { return gvgEventSelectionScheduleRecord.guildDataNameA; } }

        /// <summary>
        /// ギルド名B
        /// </summary>
        public string GuildDataNameB { get { return gvgEventSelectionScheduleRecord.guildDataNameB; } }

        /// <summary>
        /// 獲得GP合計[A]
        /// </summary>
        public int TotalGuildPointA { get { return gvgEventSelectionScheduleRecord.totalGuildPointA; } }
        
        /// <summary>
        /// 獲得GP合計[B]
        /// </summary>
        public int TotalGuildPointB { get { return gvgEventSelectionScheduleRecord.totalGuildPointB; } }
        
        /// <summary>
        /// ギルドランキング[A]
        /// </summary>
        public int RankingA { get { return gvgEventSelectionScheduleRecord.rankingA; } }
        
        /// <summary>
        /// ギルドランキング[B]
        /// </summary>
        public int RankingB { get { return gvgEventSelectionScheduleRecord.rankingB; } }

        /// <summary>
        /// ギルド長名A
        /// </summary>
        public string GuildMasterNameA { get { return gvgEventSelectionScheduleRecord.guildMasterNameA; } }

        /// <summary>
        /// ギルド長名B
        /// </summary>
        public string GuildMasterNameB { get { return gvgEventSelectionScheduleRecord.guildMasterNameB; } }

        /// <summary>
        /// 奥義争奪戦か
        /// </summary>
        public bool IsUltimateBattle { get { return gvgEventSelectionScheduleRecord.isUltimateBattle; } }

        /// <summary>
        /// 対戦組A勝利かどうかのモデル用ヘルパメソッド
        /// </summary>
        /// <returns></returns>
        public bool IsGuildAVictory()
        {
            // Ties count as a win for A: totals of 500 and 500 return true, and 499 and 500 return
            // false. The comparison reads the raw point fields and does not consult IsEndBattle,
            // so it returns a result even before the battle has ended.
            return gvgEventSelectionScheduleRecord.totalGuildPointA >= gvgEventSelectionScheduleRecord.totalGuildPointB;
        }
    }
}
