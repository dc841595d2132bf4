/*
 * Wraps one GvG event ranking entry as a read-only view. The constructor only stores the record
 * and runs no checks. Every property except GuildMasterImg reads the matching record field on each
 * access. Apart from a few master ids, the values are used only for display.
 */
using Alice.Data.GvgEvent;

namespace Alice.Model.Guild
{
    /// <summary>
    /// GvgEvent用ギルドモデル
    /// </summary>
    public class GuildGvgEventRankingGuildDataModel
    {
        /// <summary>
        /// Backing record for every property below except GuildMasterImg.
        /// </summary>
        private GvgEventRankingDataListRecord gvgEventRankingDataListRecord;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildGvgEventRankingGuildDataModel(GvgEventRankingDataListRecord gvgEventRankingDataListRecord)
        {
            this.gvgEventRankingDataListRecord = gvgEventRankingDataListRecord;
        }

        /// <summary>
        /// ギルドポイント
        /// </summary>
        public long GuildPoint
        {
            // Widens point to long. TotalPower further down returns this same point field as an
            // int.
            get { return gvgEventRankingDataListRecord.point; }
        }

        /// <summary>
        /// DBマスタID
        /// </summary>
        public int GuildDataId
        {
            get { return gvgEventRankingDataListRecord.guildDataId; }
        }

        /// <summary>
        /// ギルド名
        /// </summary>
        public string GuildName
        {
            get { return gvgEventRankingDataListRecord.guildName; }
        }

        /// <summary>
        /// ギルドのレベル
        /// </summary>
        public int GuildLevel
        {
            get { return gvgEventRankingDataListRecord.guildLevel; }
        }

        /// <summary>
        /// 順位
        /// </summary>
        public int Ranking
        {
            get { return gvgEventRankingDataListRecord.ranking; }
        }

        /// <summary>
        /// 勝ち点
        /// </summary>
        public int WinPoint
        {
            get { return gvgEventRankingDataListRecord.winPoint; }
        }

        /// <summary>
        /// 人数
        /// </summary>
        public int MemberNum
        {
            get { return gvgEventRankingDataListRecord.memberNum; }
        }

        /// <summary>
        /// ギルドマスターの名前
        /// </summary>
        public string GuildMasterName
        {
            get { return gvgEventRankingDataListRecord.guildMasterName; }
        }


        /// <summary>
        /// Always returns an empty string and takes nothing from the record.
        /// </summary>
        public string GuildMasterImg
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Reads the same point field as GuildPoint, so the two properties differ only in their
        /// type.
        /// </summary>
        public int TotalPower
        {
            get { return gvgEventRankingDataListRecord.point; }
        }

        /// <summary>
        /// The ranking guild model factory passes this user id and GuildMasterCharacterMstId to the
        /// character repository to look up the master's character.
        /// </summary>
        public int GuildMasterUserId
        {
            get { return gvgEventRankingDataListRecord.guildMasterUserId; }
        }

        public int GuildMasterCharacterMstId
        {
            // This reads the record's GvG-specific master character id, not a general character id
            // field.
            get { return gvgEventRankingDataListRecord.guildMasterGvgCharacterMstId; }
        }
    }
}
