using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Gvg
{
	/// <summary>
	/// Battle schedule plus the wait in seconds before a battle opens, e.g. 300 for five minutes.
	/// </summary>
	[Serializable]
	public class GvgConfigValue : StoredValueBase
	{
		/// <summary>
		/// 決戦日時
		/// </summary>
		public GvgTimetable[] timetable;

		/// <summary>
		/// 開戦までの待機時間（秒）
		/// </summary>
		public int battleWaitTime;
	}

	/// <summary>
	/// Start and end are stored as JST, so compare against JST server time, not the device clock.
	/// </summary>
	[Serializable]
	public class GvgTimetable
	{
		/// <summary>
		/// 開催時系列種別
		/// </summary>
		public int battleTerm;

		/// <summary>
		/// [JST]期間開始
		/// </summary>
		public DateTime battleStartTime;

		/// <summary>
		/// [JST]期間終了
		/// </summary>
		public DateTime battleEndTime;
	}
}
