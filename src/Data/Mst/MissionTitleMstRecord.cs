/*
 * A mission title with its own startTime/endTime window, referenced by
 * MissionMstRecord.missionTitleMstId.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[Serializable]
	public class MissionTitleMstRecord : CachedRecordBase
	{
		public int missionTitleMstId { get; set; }
		public string title { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
	}
}
