/*
 * Holds one login bonus master row; its cycle, display and pickup kinds are plain integers, and
 * the startTime/endTime window is stored as given without any check.
 */
using System;

using Alice.Model.Shop;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class LoginBonusMstRecord : CachedRecordBase
	{
		public int loginBonusMstId { get; set; }
		public string title { get; set; }
		public int cycleType { get; set; }
		public int displayType { get; set; }
		public int pickupSkillType { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
		public int akbMemberMstId { get; set; }
		public string resourceName { get; set; }
		public string assetBundleName { get; set; }
	}
}
