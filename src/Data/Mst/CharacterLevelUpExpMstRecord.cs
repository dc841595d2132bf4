using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row: the exp a character needs to pass one level.
	/// </summary>
	public class CharacterLevelUpExpMstRecord : CachedRecordBase
	{
		public int level { get; set; }
		public int levelUpExp { get; set; }
	}
}
