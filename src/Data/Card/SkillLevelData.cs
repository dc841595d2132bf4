/*
 * Holds level and experience for the front, auto, quest and protector skills, all zero by default,
 * with no back skill fields.
 */
namespace Alice.Data.Card
{
	public class SkillLevelData
	{
		public int frontSkillLevel = 0;
		public int frontSkillExp=0;

		public int autoSkillLevel = 0;
		public int autoSkillExp = 0;

		public int questSkillLevel=0;
		public int questSkillExp=0;

		public int protectorSkillLevel=0;
		public int protectorSkillExp=0;
	}
}
