/*
 * One tradable entry inside a medal trade series, linked upward by medalTradeSeriesMstId and keyed
 * by its own id for the local SQLite4Unity3d table.
 */
using System;

using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class MedalTradeMstRecord : CachedRecordBase
	{
		[PrimaryKey]
		public int medalTradeMstId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		/// <summary>
		/// objectType, objectId and num describe one object with a count, the same triple shape
		/// used by mission and quest stage rows.
		/// </summary>
		public int objectType { get; set; }
		public int objectId { get; set; }
		public int num { get; set; }
		public int medalTradeSeriesMstId { get; set; }
		/// <summary>
		/// Reset kind, cycle and maxTradeCount are plain integers; how they combine is decided by
		/// the code that reads them.
		/// </summary>
		public int resetType { get; set; }
		public int resetCycle { get; set; }
		public int priority { get; set; }
		public int itemMstId { get; set; }
		public int medalNum { get; set; }
		public int maxTradeCount { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public bool isDeleted { get; set; }
	}
}
