using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Keyed by guild, one breakthrough state per guild, valid between startTime and endTime.
	/// </summary>
	[Serializable]
	[MsgpackTypemap]
	[Dump]
	public class GvgBattleCounterFlagRecord : RecordBase
	{
		public GvgBattleCounterFlagRecord()
		{
		}

		/// <summary>
		/// ギルドのデータID
		/// </summary>
		[PrimaryKey]
		public int guildDataId { get; set; }

		/// <summary>
		/// 突破状態
		/// </summary>
		public int level { get; set; }

		/// <summary>
		/// 開始日時
		/// </summary>
		public DateTime startTime { get; set; }

		/// <summary>
		/// 終了日時
		/// </summary>
		public DateTime endTime { get; set; }
	}
}
