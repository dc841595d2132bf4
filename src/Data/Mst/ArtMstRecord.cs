/*
 * Master data for one art: rarity, job, learning level, timing, SP cost, bonus and lasting effect
 * values, and the asset to load.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one art, keyed by artMstId.
	/// </summary>
	public class ArtMstRecord : CachedRecordBase
	{
		public int artMstId { get; set; }
		public int artUniqueId { get; set; }
		public int jobMstId { get; set; }
		public int rarity { get; set; }
		public string name { get; set; }
		public int level { get; set; }
		public int learnLevel { get; set; }
		public int rangeType { get; set; }
		public string resourceName { get; set; }
		public string assetbundleName { get; set; }
		public string description { get; set; }
		public string levelUpDescription { get; set; }
		/// <summary>
		/// leadTime and duration are plain ints, with no unit given in this record.
		/// </summary>
		public int leadTime { get; set; }
		public int duration { get; set; }
		/// <summary>
		/// isGvg is an int here, not a bool as in DeckDataRecord.
		/// </summary>
		public int isGvg { get; set; }
		public int sp { get; set; }
		public int bonusType { get; set; }
		public int bonusValue { get; set; }
		public int durationEffectType { get; set; }
		public int durationEffectAttribute { get; set; }
		public int durationEffectValue { get; set; }
		public int kind { get; set; }
		public int kindDetail { get; set; }
		public int attribute { get; set; }
		public int modeType { get; set; }
	}
}
