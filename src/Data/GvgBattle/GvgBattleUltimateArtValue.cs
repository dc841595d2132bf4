using System;
using Boomlagoon.JSON;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Guild art state; phases run startPreEffectTime, then startPrepareTime to endPrepareTime,
	/// then startTime to endTime.
	/// </summary>
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleUltimateArtValue : StoredValueBase
	{
		/// <summary>
		/// ギルド総力戦ステータス
		/// </summary>
		public int status;

		/// <summary>
		/// ギルド総力戦アートマスタID
		/// </summary>
		public int artMstId;

		/// <summary>
		/// ギルド総力戦発動方法マスタID
		/// </summary>
		public int ultimateArtMethodMstId;

		/// <summary>
		/// 必要個数 可変
		/// </summary>
		public int needCount;

		/// <summary>
		/// 脱力開始時刻
		/// </summary>
		public DateTime startPreEffectTime;

		/// <summary>
		/// アート発生開始時刻
		/// </summary>
		public DateTime startPrepareTime;

		/// <summary>
		/// アート発生終了時刻
		/// </summary>
		public DateTime endPrepareTime;

		/// <summary>
		/// 対象ギルドデータID
		/// </summary>
		public int winGuildDataId;

		/// <summary>
		/// 開始時刻 攻城対象 / 防御対象
		/// </summary>
		public DateTime startTime;

		/// <summary>
		/// 終了時刻 攻城対象 / 防御対象
		/// </summary>
		public DateTime endTime;

		public int artCount;
	}
}
