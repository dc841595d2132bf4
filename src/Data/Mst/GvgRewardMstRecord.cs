using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one guild battle reward, valid between startTime and endTime.
	/// </summary>
	public class GvgRewardMstRecord : CachedRecordBase
	{
		public int gvgRewardMstId { get; set; }
		public int rank { get; set; }
		public int rewardType { get; set; }
		public int result { get; set; }
		public int objectType { get; set; }
		public int objectId { get; set; }
		public int num { get; set; }
		public string comment { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public DateTime createdTime { get; set; }
	}
}
