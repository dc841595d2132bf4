/*
 * Holds one cached item master row as plain settable properties: naming, effect values, limit
 * break target, display and use flags, stock cap, time window and asset location.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one item, keyed by itemMstId.
	/// </summary>
	public class ItemMstRecord : CachedRecordBase
	{
		public int itemMstId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public string noticeDescription { get; set; }
		public int type { get; set; }
		public int effectType { get; set; }
		public int effectValue { get; set; }
		public int effectTime { get; set; }
		public int limitBreakCharacterMstId { get; set; }
		public int limitBreakCount { get; set; }
		public int rarity { get; set; }
		/// <summary>
		/// canUse and isDisplay are ints, not bools like isAvailable on the character row, and
		/// nothing here limits them to 0 or 1.
		/// </summary>
		public int canUse { get; set; }
		public int isDisplay { get; set; }
		public int priority { get; set; }
		public int maxNum { get; set; }
		/// <summary>
		/// Unset times keep default(DateTime).
		/// </summary>
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public string transitionSceneName { get; set; }
		public string assetBundleName { get; set; }
		public string resourceName { get; set; }
		public DateTime createdTime { get; set; }
	}
}
