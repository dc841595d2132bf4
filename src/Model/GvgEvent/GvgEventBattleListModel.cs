/*
 * Read-only view of one entry in a battle list: a pairing of two guilds labelled A and B, with
 * each side's ID, name, ranking, total guild points, master user ID and master name, plus the
 * event ID, battle number and battle data ID. Every property reads the wrapped record when it is
 * accessed, and the model adds no logic of its own.
 */
using Alice.Data.GvgEvent;

namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// GVGバトル一覧情報を表すモデル
    /// </summary>
    public class GvgEventBattleListModel
    {
        /// <summary>
        /// This is the only state the model holds. Each A property reads the record's A field and
        /// each B property its B field, so the two sides are never swapped; the guild point totals
        /// are long here.
        /// </summary>
        private GvgEventBattleListRecord gvgEventBattleListRecord;

        /// <summary>
        /// モデル用コンストラクタ
        /// </summary>
        /// <param name="gvgEventBattleListRecord"></param>
        public GvgEventBattleListModel(GvgEventBattleListRecord gvgEventBattleListRecord)
        {
            // The record is stored without a null check. If a null record is passed, construction
            // succeeds, but every property then throws NullReferenceException on first access.
            this.gvgEventBattleListRecord = gvgEventBattleListRecord;
        }

        /// <summary>
        /// ギルドイベントID
        /// </summary>
        public int GvgEventId { get { return gvgEventBattleListRecord.gvgEventId; } }

        /// <summary>
        /// バトル番号
        /// </summary>
        public int BattleNum { get { return gvgEventBattleListRecord.battleNum; } }
        
        /// <summary>
        /// ギルドバトルデータID
        /// </summary>
        public int GvgDataId { get { return gvgEventBattleListRecord.gvgDataId; } }

        /// <summary>
        /// ギルドデータIDA
        /// </summary>
		public int GuildDataIdA { get { return gvgEventBattleListRecord.guildDataIdA; } }

        /// <summary>
        /// ギルドデータIDB
        /// </summary>
		public int GuildDataIdB { get { return gvgEventBattleListRecord.guildDataIdB; } }

        /// <summary>
        /// ギルド名A
        /// </summary>
        public string GuildNameA { get { return gvgEventBattleListRecord.guildNameA; } }

        /// <summary>
        /// ギルド名B
        /// </summary>
        public string GuildNameB { get { return gvgEventBattleListRecord.guildNameB; } }

        /// <summary>
        /// ギルドAランキング
        /// </summary>
        public int RankingA { get { return gvgEventBattleListRecord.rankingA; } }

        /// <summary>
        /// ギルドBランキング
        /// </summary>
        public int RankingB { get { return gvgEventBattleListRecord.rankingB; } }

        /// <summary>
        /// ギルドAのギルドポイント
        /// </summary>
        public long TotalGuildPointA { get { return gvgEventBattleListRecord.totalGuildPointA; } }

        /// <summary>
        /// ギルドBのギルドポイント
        /// </summary>
        public long TotalGuildPointB { get { return gvgEventBattleListRecord.totalGuildPointB; } }

        /// <summary>
        /// ギルド長ユーザーIDA
        /// </summary>
        public int GuildMasterUserIdA { get { return gvgEventBattleListRecord.guildMasterUserIdA; } }

        /// <summary>
        /// ギルド長ユーザーIDB
        /// </summary>
        public int GuildMasterUserIdB { get { return gvgEventBattleListRecord.guildMasterUserIdB; } }

        /// <summary>
        /// ギルド長名A
        /// </summary>
        public string GuildMasterNameA { get { return gvgEventBattleListRecord.guildMasterNameA; } }

        /// <summary>
        /// ギルド長名B
        /// </summary>
        public string GuildMasterNameB { get { return gvgEventBattleListRecord.guildMasterNameB; } }
    }
}
