/*
 * One medal trade series, the middle link between a group (medalTradeGroupMstId) and the trade
 * entries that name this series. It also carries its own itemMstId, priority and time window.
 */
using System;

using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class MedalTradeSeriesMstRecord : CachedRecordBase
	{
		[PrimaryKey]
		public int medalTradeSeriesMstId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public int medalTradeGroupMstId { get; set; }
		public string wayToGet { get; set; }
		public int priority { get; set; }
		public int itemMstId { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public bool isDeleted { get; set; }
	}
}
