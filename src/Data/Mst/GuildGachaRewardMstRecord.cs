/*
 * Holds a guild gacha reward row whose guildGachaMstId matches GuildGachaMstRecord's key. drawNum
 * is paired with an object type, an object id and a count.
 */
using SQLite4Unity3d;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[Serializable]
	public class GuildGachaRewardMstRecord : CachedRecordBase
	{
		[PrimaryKey]
		public int guildGachaRewardMstId { get; set; }

		public int guildGachaMstId { get; set; }

		public int drawNum { get; set; }

		public int objectType { get; set; }

		public int objectId { get; set; }

		public int num { get; set; }

		public DateTime createdTime { get; set; }
	}
}
