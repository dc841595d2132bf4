/*
 * Holds one cached character master row as plain settable properties: ids, names, display and
 * motion settings, level cap, availability, asset location and voice. Nothing here checks values.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one character, keyed by characterMstId.
	/// </summary>
	public class CharacterMstRecord : CachedRecordBase
	{
		public int characterMstId { get; set; }
		public string name { get; set; }
		public int characterUniqueId { get; set; }
		public string characterUniqueName { get; set; }
		public string characterUniqueEnglishName { get; set; }
		public int rolePosition { get; set; }
		public int motionType { get; set; }
		public int shaderType { get; set; }
		public int spineAvatarType { get; set; }
		public int maxLevel { get; set; }
		public string description { get; set; }
		public int favoriteWeapon { get; set; }
		public bool isAvailable { get; set; }
		/// <summary>
		/// Each string, assetBundleName and resourceName included, stays null until set, and each
		/// int stays 0.
		/// </summary>
		public string assetBundleName { get; set; }
		public string resourceName { get; set; }
		public string characterVoice { get; set; }
	}
}
