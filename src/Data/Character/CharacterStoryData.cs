/*
 * Holds one character's story text with the character's name, title and next release level.
 */
namespace Alice.Data.Character
{
	public class CharacterStoryData
	{
		public int characterMstId = 0;
		public string characterName;
		public int nextReleaseLevel = 0;
		public int title;
		public string story;
	}
}
