/*
 * One medal trade group master row; series rows point up to it through medalTradeGroupMstId, and
 * the SQLite4Unity3d PrimaryKey keeps each group id unique locally.
 */
using System;

using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class MedalTradeGroupMstRecord : CachedRecordBase
	{
		[PrimaryKey]
		public int medalTradeGroupMstId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public string wayToGet { get; set; }
		public int priority { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public bool isDeleted { get; set; }
	}
}
