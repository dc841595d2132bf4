/*
 * One row per user level, giving levelupExp and the deck cost, stamina and HP caps at that level.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class UserLevelupMstRecord : CachedRecordBase
	{
		public int level { get; set; }
		public int levelupExp { get; set; }
		public int maxDeckCost { get; set; }
		public int maxStamina { get; set; }
		public int maxHp { get; set; }
		public DateTime createdTime { get; set; }
	}
}
