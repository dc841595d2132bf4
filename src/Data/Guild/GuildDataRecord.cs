using System;
using RenvaNix.Core.Local;
namespace Alice.Data.Guild
{
	/// <summary>
	/// 検索条件
	/// </summary>
	[Serializable]
	public class GuildConditionsSearchRecord : ExcludeDeleteLocalUserRecord
	{
		/// <summary>
		/// GVG時間タイプ
		/// </summary>
		public int gvgTimeType { get; set; }
		/// <summary>
		/// ギルドスタイルタイプ
		/// </summary>
		public int styleType { get; set; }
		/// <summary>
		/// GVG参加タイプ
		/// </summary>
		public int gvgJoinType { get; set; }
		/// <summary>
		/// アクション制限
		/// </summary>
		public int actionType { get; set; }
	}

    /// <summary>
    /// サーバから返ってきた検索条件
    /// </summary>
    public class GuildConditionsUserSearchRecord : ExcludeDeleteLocalUserRecord
    {
        /// <summary>
        /// GVG参加タイプ
        /// </summary>
        public int gvgJoinType { get; set; }
        /// <summary>
        /// アクション制限
        /// </summary>
        public int actionType { get; set; }
    }

    /// <summary>
    /// A snapshot of one guild as sent by the server, used for lists, search results and the
    /// own-guild screen.
    /// </summary>
    public class GuildDataRecord : RecordBase
	{
		//ギルドのデータID
		public int guildDataId { get; set; }
		//ギルドの名前
		public string guildName { get; set; }
		//ギルドの紹介文
		public string guildDescription { get; set; }
		//ギルドマスターのユーザID
		public int guildMasterUserId { get; set; }
		//加入上限ユーザー数
		public int maxMember { get; set; }
		//現在のギルドメンバー数
		public int joinMember { get; set; }
		//経験値(ギルド）
		public int guildExp { get; set; }
		//レベル
		public int guildLevel { get; set; }
		//ギルドランク
		public int guildRank { get; set; }
		//ギルドポイント
		public int guildPoint { get; set; }
		//ギルド総力戦勝利数
		public int gvgWin { get; set; }
		//ギルド総力戦敗北数
		public int gvgLose { get; set; }
		//ギルド総力戦引き分け数
		public int gvgDraw { get; set; }
		//ギルド総力戦時間帯関連タイプ
		public int gvgTimeType { get; set; }
		//直近のギルド総力戦の時間帯関連タイプ
		public int beforeGvgTimeType { get; set; }
		//自動加入承認
		public bool isAutoAccept { get; set; }
		//自動除名区分
		public int autoExpulsionType { get; set; }
		//ギルド総力戦プッシュ通知フラグ
		public bool isGvgPushCall { get; set; }
		//ギルド総力戦プッシュ通知文言
		public string gvgPushCallComment { get; set; }
		//所属ギルド称号マスタID
		public int currentGuildTitleMstId { get; set; }
		//募集必要戦闘力タイプ
		public int subscriptionPowerType { get; set; }
		//GVG参加必要条件
		public int subscriptionGvgJoinType { get; set; }
		//アクション制限
		public int subscriptionActionType { get; set; }
		//ギルドのスタイル
		public int subscriptionStyleType { get; set; }
		//コメント
		public string subscriptionComment { get; set; }
		//募集中であれば１|募集中でなければ0
		public bool isRecruit { get; set; }
		//戦術コメント
		public string tacticsDescription { get; set; }
		//推し度
		public int favoritePridelorMember { get; set; }
		//ギルドマスター名
		public string masterName { get; set; }
		//ギルドマスターリーダーマスタ
		public int masterLeaderCardMstId { get; set; }
		//ギルドマスターキャラクターマスタ
		public int masterCharacterMstId { get; set; }
		//順位
		public int ranking { get; set; }
		//前回順位
		public int lastRank { get; set; }
		//バナーID
		public int bannerMstId { get; set; }
		//ギルド作成日時
		public DateTime createdTime { get; set; }
	}

	/// <summary>
	/// Links one title master to a guild; a guild may hold several rows, and currentGuildTitleMstId
	/// picks the one shown.
	/// </summary>
	public class GuildTitleDataRecord : RecordBase
	{
		//ギルド称号のデータID
		public int guildTitleDataId { get; set; }
		//ギルドのデータID
		public int guildDataId { get; set; }
		//ギルド称号マスタID
		public int guildTitleMstId { get; set; }
		//作成日時
		public DateTime createdTime { get; set; }
		//更新日時
		public DateTime updatedTime { get; set; }
	}

	/// <summary>
	/// An int flag from the server, 1 when the guild is entered in the ranking and 0 otherwise.
	/// </summary>
	public class GvgEventRankingDataRecord : RecordBase
	{
		//ギルド総力戦ランキングに参加中であれば1、参加中でなければ0
		public int isEntryUltimateBattle { get; set; }
	}
}
