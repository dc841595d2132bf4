/*
 * Defines one ultimate art method: a method type, three element values, a needCount and a
 * description, bounded by the open and disable times below.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[DumpAttribute]
	public class UltimateArtMethodMstRecord : CachedRecordBase
	{
		public int ultimateArtMethodMstId { get; set; }
		public int methodTypeId { get; set; }
		public int element1 { get; set; }
		public int element2 { get; set; }
		public int element3 { get; set; }
		public int needCount { get; set; }
		public string description { get; set; }
		// 奥義開放日時.
		public DateTime startTime { get; set; }
		// 奥義無効日時.
		public DateTime endTime { get; set; }
	}
}
