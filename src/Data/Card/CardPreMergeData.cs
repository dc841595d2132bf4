/*
 * Plain holder, not a database record, for card values after a merge. It holds level, experience
 * and the level up experience, each skill's level, experience and percent, the money cost, four
 * stats, and additional experience.
 */
namespace Alice.Data.Card
{
	public class CardPreMergeData
	{
		public int level{ get; set; }
		public int afterExp{ get; set; }
		public int afterLevelupExp{ get; set; }
		public int frontSkillExp{ get; set; }
		public int frontSkillLevel{ get; set; }
		public int backSkillExp{ get; set; }
		public int backSkillLevel{ get; set; }
		public int autoSkillExp{ get; set; }
		public int autoSkillLevel{ get; set; }
		public int questSkillExp{ get; set; }
		public int questSkillLevel{ get; set; }
		public int protectorSkillExp{ get; set; }
		public int protectorSkillLevel{ get; set; }

		/// <summary>
		/// These percent fields pair with the experience fields above, one for the card itself and
		/// one for each skill.
		/// </summary>
		public int afterExpPercent{ get; set; }
		public int frontSkillExpPercent{ get; set; }
		public int backSkillExpPercent{ get; set; }
		public int autoSkillExpPercent{ get; set; }
		public int questSkillExpPercent{ get; set; }
		public int protectorSkillExpPercent{ get; set; }
		public int costMoney { get; set; }
		public int afterAttack { get; set; }
		public int afterDefence { get; set; }
		public int afterMagicAttack { get; set; }
		public int afterMagicDefence { get; set; }
		public int additionalExp { get; set; }
	}
}
