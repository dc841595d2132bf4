/*
 * One scheduled battle from the event's battle list. It holds the time window including reserve
 * days, result and matching state, rule and battle type, participation and party sequence, and
 * both guilds' ids, names, points, rankings and masters.
 */
using UnityEngine;
using System;

namespace Alice.Data.GvgEvent
{
    /// <summary>
    /// （対戦情報からスケジュール）現状list.battle
    /// </summary>
    public class GvgEventSelectionScheduleRecord : RenvaNix.Core.Local.RecordBase
    {
        public DateTime battleStartTime { get; set; } // 予備日を含めたギルド頂上決戦開始時刻
        public DateTime battleEndTime { get; set; } // 予備日を含めたギルド頂上決戦終了時刻
        public bool isEndBattle { get; set; } // 現在決着がついているかどうか
        public int battleNum { get; set; } // 何戦目か
        public int gvgDataId { get; set; } // GVG_ID
        public bool isUltimateBattle { get; set; } // 本戦会場フラグ
        public int battleType { get; set; } // 対戦対象バトルタイプ ★1、乱戦フラグとして使用中
        public int battleRule { get; set; } // 戦闘ルール（上陸戦は1000） 1：PointRaid 2：RegionCapture(nullなら、両殲と陣取りの攻防切替ルール。) 3：乱戦
        public int guildDataIdA { get; set; }
        public int guildDataIdB { get; set; }
        public string guildDataNameA { get; set; }
        public string guildDataNameB { get; set; }
        /// <summary>
        /// Points are int here, while GvgEventBattleListRecord holds them as long.
        /// </summary>
        public int totalGuildPointA { get; set; }
        public int totalGuildPointB { get; set; }
        public int rankingA { get; set; } // ギルド順位（本戦の上陸戦の時は情報なし）
        public int rankingB { get; set; } // ギルド順位（本戦の上陸戦の時は情報なし）
        /// <summary>
        /// A bool here, while GvgScheduleRecord holds isParticipating as int.
        /// </summary>
        public bool isParticipating { get; set; } // 対戦参加確定しているか
        public int partySequence { get; set; }
        /// <summary>
        /// Same flag as in GvgScheduleRecord, whose comment ties it to building situation data for
        /// the attack and defence switch.
        /// </summary>
        public bool isMatchingFinished { get; set; }
        public string guildMasterNameA { get; set; } // ギルドマスター名A
        public string guildMasterNameB { get; set; } // ギルドマスター名B
    }
}
