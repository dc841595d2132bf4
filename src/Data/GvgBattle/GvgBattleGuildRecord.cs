using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// One side of the battle, keyed by guild; only score, combo and art count change during a
	/// fight.
	/// </summary>
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleGuildRecord : RecordBase
	{
		public GvgBattleGuildRecord()
		{
		}

		/// <summary>
		/// ギルドのデータID
		/// </summary>
		[PrimaryKey]
		public int guildDataId { get; set; }

		/// <summary>
		/// ギルドの名前
		/// </summary>
		public string guildName { get; set; }

		/// <summary>
		/// 戦闘サイド
		/// </summary>
		public int side { get; set; }

		/// <summary>
		/// ギルドの獲得ポイント
		/// </summary>
		public int point { get; set; }

		/// <summary>
		/// SPに反映させた参加数
		/// </summary>
		public int participatingNum { get; set; }

		/// <summary>
		/// チーム人数
		/// </summary>
		public int totalNum { get; set; }

		/// <summary>
		/// コンボのカウント
		/// </summary>
		public int comboCount { get; set; }

		/// <summary>
		/// コンボ直近実行者のユーザーID
		/// </summary>
		public int comboCurrentUserId { get; set; }

		/// <summary>
		/// ギルドアート発動可能回数
		/// </summary>
		public int ultimateArtCount { get; set; }

		/// <summary>
		/// マスター
		/// </summary>
		public int guildMasterUserId { get; set; }

		/// <summary>
		/// サブマスター
		/// </summary>
		public int[] guildSubmasterUserIdArray { get; set; }

		/// <summary>
		/// 加入上限ユーザー数
		/// </summary>
		public int maxMember { get; set; }

		/// <summary>
		/// 加入ユーザー数
		/// </summary>
		public int joinMember { get; set; }

		/// <summary>
		/// ギルドレベル
		/// </summary>
		public int guildLevel { get; set; }

		/// <summary>
		/// ギルドランク
		/// </summary>
		public int guildRank { get; set; }

		/// <summary>
		/// ギルド総力戦勝利数
		/// </summary>
		public int gvgWin { get; set; }

		/// <summary>
		/// ギルド総力戦敗北数
		/// </summary>
		public int gvgLose { get; set; }

		/// <summary>
		/// 順位
		/// </summary>
		public int ranking { get; set; }

		/// <summary>
		/// A null guild throws here. Fields outside these four, such as members and ranks, stay as
		/// first loaded.
		/// </summary>
		public void LoadSituation(GvgBattleSituationGuildData guild)
		{
			comboCount = guild.comboCount;
			comboCurrentUserId = guild.comboCurrentUserId;
			point = guild.point;
			ultimateArtCount = guild.ultimateArtCount;
		}
	}
}
