using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Siege health of one guild, shown between startTime and endTime.
	/// </summary>
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleSiegeValue : StoredValueBase
	{
		/// <summary>
		/// ギルドのデータID
		/// </summary>
		public int guildDataId;

		/// <summary>
		/// 攻城体力
		/// </summary>
		public int hp;

		/// <summary>
		/// 攻城体力最大値
		/// </summary>
		public int maxHp;

		/// <summary>
		/// 攻城開始時刻
		/// </summary>
		public DateTime startTime;

		/// <summary>
		/// 攻城終了時刻
		/// </summary>
		public DateTime endTime;
	}
}
