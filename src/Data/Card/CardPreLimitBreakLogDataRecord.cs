/*
 * Carries every field of CardLimitBreakLogDataRecord, namely cost, medals, new count, max level
 * and before and after skill caps. It adds the maximum attack, defence, magic attack and magic
 * defence after the limit break.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Card
{
	public class CardPreLimitBreakLogDataRecord : RecordBase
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
		
		/// <summary>
		/// These four afterMax stat fields are what this type adds over the log record.
		/// </summary>
		public int afterMaxAttack { get; set; }

		public int afterMaxDefence { get; set; }

		public int afterMaxMagicAttack { get; set; }

		public int afterMaxMagicDefence { get; set; }
	}
}
