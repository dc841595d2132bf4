/*
 * One skill master row with no logic; category, roleType, type, rangeType and
 * autoSkillPercentageType are plain integers, with typeLabel as a separate display string beside
 * the numeric type.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class SkillMstRecord : CachedRecordBase
	{
		public int skillMstId { get; set; }
		public int category { get; set; }
		public int roleType { get; set; }
		public int setEffectSeriesId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public int attackEffect { get; set; }
		public int sp { get; set; }
		public int maxLevel { get; set; }
		public string resourceName { get; set; }
		public int type { get; set; }
		public string typeLabel { get; set; }
		public int rangeType { get; set; }
		public int autoSkillPercentageType { get; set; }
	}
}
