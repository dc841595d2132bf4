using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace RenvaNix.Data.Assetbundle
{
	/// <summary>
	/// One line of the asset bundle checksum list: the bundle's name and its CRC as text.
	/// </summary>
	public class AssetbundleCrcRecord : CachedRecordBase
	{
		[PrimaryKey]
		public string assetbundleName { get; set; }
		public string crc { get; set; }
	}
}
