using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Deck
{
	/// <summary>
	/// Local row for one card slot of a deck, keyed by deckDetailDataId.
	/// </summary>
	public class DeckDetailDataRecord : RecordBase
	{
		[PrimaryKey]
		public int deckDetailDataId { get; set; }
		public int deckDataId { get; set; }
		public int cardDataId { get; set; }
		public int frontSkillMstId { get; set; }
		public int backSkillMstId { get; set; }
		public int autoSkillMstId { get; set; }
		public int questSkillMstId { get; set; }
		public bool isSubDeck { get; set; }
		public int position { get; set; }
	}
}
