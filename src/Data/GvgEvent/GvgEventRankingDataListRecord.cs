/*
 * One guild's ranking entry in an event. It carries the same score fields as
 * GvgEventRankingDataRecord and adds display details such as guild name, level, member count and
 * the master's name, user id and character.
 */
namespace Alice.Data.GvgEvent
{
    public class GvgEventRankingDataListRecord : RenvaNix.Core.Local.RecordBase
    {
        public int gvgEventRankingDataId { get; set; } // ギルド頂上決戦イベントランキングデータID
        public int guildDataId { get; set; } // ギルドデータID
        public int gvgEventId { get; set; } // ギルド頂上決戦イベントID
        public string guildName { get; set; } // ギルド名
        public int guildLevel { get; set; } // ギルドレベル
        public int memberNum { get; set; } // メンバー数
        public int guildMasterUserId { get; set; } // ギルドマスターのユーザーID
        public string guildMasterName { get; set; } // ギルドマスター名
        public int guildMasterGvgCharacterMstId { get; set; } // ギルドマスターのGVGキャラクターマスターID
        /// <summary>
        /// An int here, while GvgEventRankingDataRecord holds point as long.
        /// </summary>
        public int point { get; set; } // ポイント
        public int winPoint { get; set; } // 勝利ポイント
        public int sourceCount { get; set; } // 機動数
        public int achievementCount { get; set; } // 撃破数
        public int ranking { get; set; } // 順位
        public int rankingInBattleTerm { get; set; } // 全期間中順位
        public int opponentWinPercentagePoint { get; set; } // 対戦相手勝率ポイント
        /// <summary>
        /// An int flag here, while GvgEventRankingDataRecord holds the same entry flag as bool.
        /// </summary>
        public int isEntryUltimateBattle { get; set; } // 本戦出場フラグ
        public int rank { get; set; } // 現在ランク
        public int gvgTimeType { get; set; } // ギルド頂上決戦時間帯フラグ  (0：昼,1：夜)
        public bool isDeleted { get; set; } // GVGイベント落ち新規対戦可能かどうか
    }
}
