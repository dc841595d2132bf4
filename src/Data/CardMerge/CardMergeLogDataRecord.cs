/*
 * Records one card merge as before and after pairs. The pairs cover card experience, its percent
 * and level, and the experience and level of the front, back, auto, quest and protector skills. It
 * also holds the new maximum levels, money and medals spent, and whether the merge was a great
 * success.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.CardMerge
{
	public class CardMergeLogDataRecord : RecordBase
	{
		public int beforeExpPercent { get; set; }
		public int afterExpPercent { get; set; }

		public int beforeExp { get; set; }
		public int afterExp { get; set; }

		public int beforeLevel { get; set; }
		public int afterLevel { get; set; }
		/// <summary>
		/// Only the after side carries maximum levels; the before side stores experience and level
		/// alone.
		/// </summary>
		public int afterMaxLevel { get; set; }

		public int beforeFrontSkillExp { get; set; }
		public int afterFrontSkillExp { get; set; }

		public int beforeFrontSkillLevel { get; set; }
		public int afterFrontSkillLevel { get; set; }
		public int afterFrontSkillMaxLevel { get; set; }

		public int beforeBackSkillExp { get; set; }
		public int afterBackSkillExp { get; set; }

		public int beforeBackSkillLevel { get; set; }
		public int afterBackSkillLevel { get; set; }
		public int afterBackSkillMaxLevel { get; set; }

		public int beforeAutoSkillExp { get; set; }
		public int afterAutoSkillExp { get; set; }

		public int beforeAutoSkillLevel { get; set; }
		public int afterAutoSkillLevel { get; set; }
		public int afterAutoSkillMaxLevel { get; set; }

		public int beforeQuestSkillExp { get; set; }
		public int afterQuestSkillExp { get; set; }

		public int beforeQuestSkillLevel { get; set; }
		public int afterQuestSkillLevel { get; set; }
		public int afterQuestSkillMaxLevel { get; set; }

		public int beforeProtectorSkillExp { get; set; }
		public int afterProtectorSkillExp { get; set; }

		public int beforeProtectorSkillLevel { get; set; }
		public int afterProtectorSkillLevel { get; set; }
		public int afterProtectorSkillMaxLevel { get; set; }

		public int costMoney { get; set; }
		public int medalCount { get; set; }
		/// <summary>
		/// Tells whether this merge ended as a great success.
		/// </summary>
		public bool isMergeGreatSuccess { get; set; }
	}
}
