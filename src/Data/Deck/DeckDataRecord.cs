/*
 * Holds one deck's flags, card counts, cost, and attack, defence and power totals as plain
 * properties; nothing here computes or checks them.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Deck
{
	/// <summary>
	/// Local row for one of the user's decks, keyed by deckDataId; totals are as sent by the server and recounted by DeckModel.
	/// </summary>
	public class DeckDataRecord : RecordBase
	{
		/// <summary>
		/// SQLite primary key, so each deckDataId names at most one local row.
		/// </summary>
		[PrimaryKey]
		public int deckDataId { get; set; }
		public int userId { get; set; }
		public string deckName { get; set; }
		public int characterDataId { get; set; }
		public int deckType { get; set; }
		public bool isGvg { get; set; }
		public bool isQuest { get; set; }
		public bool isRecommend { get; set; }
		public int deckCardNum { get; set; }
		public int maxDeckCardNum { get; set; }
		public int fireCardNum { get; set; }
		public int waterCardNum { get; set; }
		public int windCardNum { get; set; }
		public int totalDeckCost { get; set; }
		public int totalAttack { get; set; }
		/// <summary>
		/// The vs fields are totals against each of the three attributes, kept beside the plain
		/// totals.
		/// </summary>
		public int vsFireTotalAttack { get; set; }
		public int vsWaterTotalAttack { get; set; }
		public int vsWindTotalAttack { get; set; }
		public int totalDefence { get; set; }
		public int vsFireTotalDefence { get; set; }
		public int vsWaterTotalDefence { get; set; }
		public int vsWindTotalDefence { get; set; }
		public int totalPower { get; set; }
		public int attackTotalPower { get; set; }
		public int magicAttackTotalPower { get; set; }
		public int defenceTotalPower { get; set; }
		public int magicDefenceTotalPower { get; set; }
		public bool isDeleted { get; set; }
		/// <summary>
		/// Times are kept as strings, not as DateTime as in CharacterDataRecord, so no date
		/// conversion happens on this record.
		/// </summary>
		public string createdTime { get; set; }
		public string updatedTime { get; set; }
		public int index { get; set; }
	}
}
