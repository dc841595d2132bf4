/*
 * A featured object within a medal trade series, linked by medalTradeSeriesMstId. It holds the
 * usual object triple, a pickupSkillType, and a startTime/endTime window, keyed by its own id.
 */
using System;

using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class MedalTradePickupMstRecord : CachedRecordBase
	{
		[PrimaryKey]
		public int medalTradePickupMstId { get; set; }
		public int medalTradeSeriesMstId { get; set; }
		public int objectType { get; set; }
		public int objectId { get; set; }
		public int pickupSkillType { get; set; }
		public int num { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public bool isDeleted { get; set; }
	}
}
