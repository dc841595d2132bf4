/*
 * One protector skill master row: attribute, card detail type and rate as integers, plus name,
 * description and maxLevel, with no logic.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class ProtectorSkillMstRecord : CachedRecordBase
	{
		public int protectorSkillMstId { get; set; }
		public int attribute { get; set; }
		public int cardDetailType { get; set; }
		public int rate { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public int maxLevel { get; set; }
	}
}
