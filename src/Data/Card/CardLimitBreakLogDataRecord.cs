/*
 * Records the outcome of one limit break: money and medals spent, the new limit break count and
 * max level, and the max level of the front, back, auto and quest skills before and after.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Card
{
	public class CardLimitBreakLogDataRecord : RecordBase
	{
		public int costMoney { get; set; }

		public int medalCount { get; set; }

		public int afterLimitBreakCount { get; set; }

		public int afterMaxLevel { get; set; }

		public int beforeFrontSkillMaxLevel { get; set; }

		public int beforeBackSkillMaxLevel { get; set; }

		public int beforeAutoSkillMaxLevel { get; set; }

		public int beforeQuestSkillMaxLevel { get; set; }

		public int afterFrontSkillMaxLevel { get; set; }

		public int afterBackSkillMaxLevel { get; set; }

		public int afterAutoSkillMaxLevel { get; set; }

		public int afterQuestSkillMaxLevel { get; set; }
	}
}
