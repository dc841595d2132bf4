using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one character ability, released at releaseLevel.
	/// </summary>
	public class CharacterAbilityMstRecord : CachedRecordBase
	{
		public int characterAbilityMstId { get; set; }
		public int characterMstId { get; set; }
		public string name { get; set; }
		public int releaseLevel { get; set; }
		public int skillType { get; set; }
		public int effectType { get; set; }
		public int effectValue { get; set; }
		public int cardDetailType { get; set; }
	}
}
