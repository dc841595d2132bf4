/*
 * Carries one job master row with no behaviour; levelBonus stays a raw string and the role and
 * bonus fields plain integers, so their meaning lives with readers.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class JobMstRecord : CachedRecordBase
	{
		public int jobMstId { get; set; }
		public string name { get; set; }
		public int maxLevel { get; set; }
		public int roleType { get; set; }
		public string levelBonus { get; set; }
		public int bonusType { get; set; }
		public int bonusValue { get; set; }
		public int priority { get; set; }
		public string resourceName { get; set; }
		public string assetBundleName { get; set; }
	}
}
