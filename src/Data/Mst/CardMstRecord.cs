/*
 * Master data for one card: kind and rarity, level caps, stat maximums and add values, the skill
 * and art ids it carries, evolution target and materials, sale and cost values, text and asset
 * names.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one card, keyed by cardMstId.
	/// </summary>
	public class CardMstRecord : CachedRecordBase
	{
		public int cardMstId { get; set; }
		public int cardUniqueId { get; set; }
		public string name { get; set; }
		public string shortName { get; set; }
		public int cardType { get; set; }
		public int cardDetailType { get; set; }
		public int roleType { get; set; }
		public int weaponType { get; set; }
		public int setEffectSeriesId { get; set; }
		public int rarity { get; set; }
		public int attribute { get; set; }
		public int kind { get; set; }
		public int kindDetail { get; set; }
		public int modeType { get; set; }
		public int shaderType { get; set; }
		public int maxLevel { get; set; }
		public int maxAttack { get; set; }
		public int maxMagicAttack { get; set; }
		public int maxDefence { get; set; }
		public int maxMagicDefence { get; set; }
		public int addAttackValue { get; set; }
		public int addMagicAttackValue { get; set; }
		public int addDefenceValue { get; set; }
		public int addMagicDefenceValue { get; set; }
		/// <summary>
		/// The first four skill ids share names with DeckDetailDataRecord's skill slots; the
		/// protector skill is kept only here.
		/// </summary>
		public int frontSkillMstId { get; set; }
		public int backSkillMstId { get; set; }
		public int autoSkillMstId { get; set; }
		public int questSkillMstId { get; set; }
		public int protectorSkillMstId { get; set; }
		/// <summary>
		/// artMstId shares its name with ArtMstRecord's key.
		/// </summary>
		public int artMstId { get; set; }
		public int questArtMstId { get; set; }
		public int giveItemMstId { get; set; }
		public int medalCount { get; set; }
		public int defaultSellPrice { get; set; }
		public string description { get; set; }
		public string serif { get; set; }
		public int evolutionAfterCardMstId { get; set; }
		/// <summary>
		/// Evolution takes up to five materials as fixed id and count pairs; each id goes with the
		/// count of the same number.
		/// </summary>
		public int evolutionMaterialMstId1 { get; set; }
		public int evolutionMaterialNum1 { get; set; }
		public int evolutionMaterialMstId2 { get; set; }
		public int evolutionMaterialNum2 { get; set; }
		public int evolutionMaterialMstId3 { get; set; }
		public int evolutionMaterialNum3 { get; set; }
		public int evolutionMaterialMstId4 { get; set; }
		public int evolutionMaterialNum4 { get; set; }
		public int evolutionMaterialMstId5 { get; set; }
		public int evolutionMaterialNum5 { get; set; }
		public int evolutionLevel { get; set; }
		public int deckCost { get; set; }
		public int materialSkillExp { get; set; }
		public int materialMergeExp { get; set; }
		/// <summary>
		/// isDeckDisabled and isRelease are bools, while ArtMstRecord keeps its isGvg flag as an
		/// int.
		/// </summary>
		public bool isDeckDisabled { get; set; }
		public bool isRelease { get; set; }
		public string resourceName { get; set; }
		/// <summary>
		/// Spelled assetBundleName here but assetbundleName in ArtMstRecord, so code naming the
		/// column must follow each record's spelling.
		/// </summary>
		public string assetBundleName { get; set; }
	}
}
