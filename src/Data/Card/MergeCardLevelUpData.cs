/*
 * Holds experience, level up experience and levels gained, all starting at zero.
 */
namespace Alice.Data.Card
{
	public class MergeCardLevelUpData
	{
		public int exp = 0;
		public int levelupExp = 0;
		public int upLevel = 0;
	}
}
