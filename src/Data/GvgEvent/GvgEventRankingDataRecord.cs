/*
 * Score-only ranking row for a guild in an event: points, wins, counts, both rankings, entry flag,
 * time slot and deletion flag, without the guild display details that
 * GvgEventRankingDataListRecord adds.
 */
namespace Alice.Data.GvgEvent
{
    public class GvgEventRankingDataRecord : RenvaNix.Core.Local.RecordBase
    {
        public int gvgEventRankingDataId { get; set; } // ギルド頂上決戦イベントランキングデータID
        public int guildDataId { get; set; } // ギルドデータID
        public int gvgEventId { get; set; } // ギルド頂上決戦イベントID
        /// <summary>
        /// Held as long, unlike the int point of the list record.
        /// </summary>
        public long point { get; set; } // ポイント
        public int winPoint { get; set; } // 勝利ポイント
        public int sourceCount { get; set; } // 機動数
        public int achievementCount { get; set; } // 撃破数
        public int ranking { get; set; } // 順位
        public int rankingInBattleTerm { get; set; } // 全期間中順位
        public bool isEntryUltimateBattle { get; set; } // 本戦出場フラグ
        public int rank { get; set; } // 現在ランク
        public int gvgTimeType { get; set; } // ギルド頂上決戦時間帯フラグ  (0：昼,1：夜)
        public bool isDeleted { get; set; } // GVGイベント落ち新規対戦可能かどうか
    }
}
