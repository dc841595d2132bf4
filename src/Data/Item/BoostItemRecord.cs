using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Item
{
	/// <summary>
	/// One boost item in effect: its effect and the time it runs.
	/// </summary>
	public class BoostItemRecord : RecordBase
	{
		public int effectItemMstId { get; set; }
		public int effectType { get; set; }
		public int effectValue { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
	}
}
