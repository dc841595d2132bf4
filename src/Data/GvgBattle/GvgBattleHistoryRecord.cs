using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Keyed by totalPage, so only one paging row is expected to be stored.
	/// </summary>
	[Serializable]
	[Dump]
	public class GvgBattleHistoryInfoRecord : RecordBase
	{
		/// <summary>
		/// ギルド総力戦動作履歴の総ページ数
		/// </summary>
		[PrimaryKey]
		public int totalPage { get; set; }

		/// <summary>
		/// 現在のページ数
		/// </summary>
		public int currentPage { get; set; }

		/// <summary>
		/// ページ毎の件数
		/// </summary>
		public int perPage { get; set; }
	}

	/// <summary>
	/// One action log line; isOwnGuild is an int flag from the server.
	/// </summary>
	[Serializable]
	[Dump]
	public class GvgBattleHistoryRecord : RecordBase
	{
		/// <summary>
		/// 総力戦履歴ID
		/// </summary>
		[PrimaryKey]
		public int gvgHistoryId { get; set; }

		/// <summary>
		/// 保持している自ギルドの総力戦履歴か
		/// </summary>
		public int isOwnGuild { get; set; }

		/// <summary>
		///  アクションを起こしたユーザID
		/// </summary>
		public int userId { get; set; }

		/// <summary>
		/// 総力戦履歴の文章
		/// </summary>
		public string readableText { get; set; }

		/// <summary>
		/// 動作履歴時刻
		/// </summary>
		public DateTime actTime { get; set; }
	}
}
