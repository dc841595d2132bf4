#pragma warning disable 1591

using Alice.Data.Guild;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドへ招待用ギルドに関するデータのモデル
    /// </summary>
    public class GuildInvitedToGuildDataModel
    {
        /// <summary>
        /// ユーザーに招待リクエストを送信したギルドのギルドデータレコード
        /// </summary>
        private GuildDataRecord guildDataRecord;

        /// <summary>
        /// DBマスタID
        /// </summary>
        public int GuildDataId { get { return guildDataRecord.guildDataId; } }

        /// <summary>
        /// ギルド名
        /// </summary>
        public string GuildName { get { return guildDataRecord.guildName; } }

        /// <summary>
        /// ギルド説明
        /// </summary>
        public string GuildDescription { get { return guildDataRecord.guildDescription; } }

        /// <summary>
        /// ギルドマスターのユーザーＩＤ
        /// </summary>
        public int GuildMasterUserId { get { return guildDataRecord.guildMasterUserId; } }

        /// <summary>
        /// 最大人数
        /// </summary>
        public int MaxMember { get { return guildDataRecord.maxMember; } }

        /// <summary>
        /// 参加人数
        /// </summary>
        public int JoinMember { get { return guildDataRecord.joinMember; } }

        /// <summary>
        /// ギルド経験
        /// </summary>
        public int GuildExp { get { return guildDataRecord.guildExp; } }

        /// <summary>
        /// ギルドレベル
        /// </summary>
        public int GuildLevel { get { return guildDataRecord.guildLevel; } }

        /// <summary>
        /// ギルドランク
        /// </summary>
        public int GuildRank { get { return guildDataRecord.guildRank; } }

        /// <summary>
        /// ギルドポイント
        /// </summary>
        public int GuildPoint { get { return guildDataRecord.guildPoint; } }

        /// <summary>
        /// ＧＶＧ勝利数
        /// </summary>
        public int GvgWin { get { return guildDataRecord.gvgWin; } }

        /// <summary>
        /// ＧＶＧ敗績数
        /// </summary>
        public int GvgLose { get { return guildDataRecord.gvgLose; } }

        /// <summary>
        /// ＧＶＧ平手数
        /// </summary>
        public int GvgDraw { get { return guildDataRecord.gvgDraw; } }

        /// <summary>
        /// ＧＶＧ開催日時タイプ
        /// </summary>
        public int GvgTimeType { get { return guildDataRecord.gvgTimeType; } }

        /// <summary>
        /// ＧＶＧ開催日時タイプ変更前
        /// </summary>
        public int BeforeGvgTimeType { get { return guildDataRecord.beforeGvgTimeType; } }

        /// <summary>
        /// 参加希望ユーザからの「参加する」ボタン表示状態
        /// </summary>
        public bool IsAutoAccept { get { return guildDataRecord.isAutoAccept; } }

        /// <summary>
        /// 自動追放タイプ
        /// </summary>
        public int AutoExpulsionType { get { return guildDataRecord.autoExpulsionType; } }

        /// <summary>
        /// GVG開始直前プッシュ通知
        /// </summary>
        public bool IsGvgPushCall { get { return guildDataRecord.isGvgPushCall; } }

        /// <summary>
        /// GVG開始直前プッシュ通知のコメント
        /// </summary>
        public string GvgPushCallComment { get { return guildDataRecord.gvgPushCallComment; } }

        /// <summary>
        /// ギルド役職
        /// </summary>
        public int CurrentGuildTitleMstId { get { return guildDataRecord.currentGuildTitleMstId; } }

        /// <summary>
        /// 必要権力値
        /// </summary>
        public int SubscriptionPowerType { get { return guildDataRecord.subscriptionPowerType; } }

        /// <summary>
        /// GVGの参加
        /// </summary>
        public int SubscriptionGvgJoinType { get { return guildDataRecord.subscriptionGvgJoinType; } }

        /// <summary>
        /// 自動脱退
        /// </summary>
        public int SubscriptionActionType { get { return guildDataRecord.subscriptionActionType; } }

        /// <summary>
        /// ギルドスタイル
        /// </summary>
        public int SubscriptionStyleType { get { return guildDataRecord.subscriptionStyleType; } }

        /// <summary>
        /// 自由コメント
        /// </summary>
        public string SubscriptionComment { get { return guildDataRecord.subscriptionComment; } }

        /// <summary>
        /// 募集中
        /// </summary>
        public bool IsRecruit { get { return guildDataRecord.isRecruit; } }

        /// <summary>
        /// タクティクス
        /// </summary>
        public string TacticsDescription { get { return guildDataRecord.tacticsDescription; } }

        /// <summary>
        /// DBマスタID
        /// </summary>
        public int FavoriteAkbMember { get { return guildDataRecord.favoritePridelorMember; } }

        /// <summary>
        /// ギルドマスター名
        /// </summary>
        public string MasterName { get { return guildDataRecord.masterName; } }

        /// <summary>
        /// ギルドマスターのキャラクターID
        /// </summary>
        public int MasterCharacterMstId { get { return guildDataRecord.masterCharacterMstId; } }

        /// <summary>
        /// ギルドランキング
        /// </summary>
        public int Ranking { get { return guildDataRecord.ranking; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildInvitedToGuildDataModel(GuildDataRecord guildDataRecord)
        {
            // No null handling here, unlike GuildDataModelFactory, so a null record throws on the
            // first getter.
            this.guildDataRecord = guildDataRecord;
        }
    }
}
