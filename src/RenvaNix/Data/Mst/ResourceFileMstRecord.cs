using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace RenvaNix.Data.Mst
{
	/// <summary>
	/// Master row of a downloadable resource file (sound, movie): its path under the remote
	/// folder, its size in bytes (as text) and its hash on each platform.
	/// </summary>
	public class ResourceFileMstRecord : CachedRecordBase
	{
		[PrimaryKey]
		public string resourceName { get; set; }
		public string size { get; set; }
		public string androidHash { get; set; }
		public string iosHash { get; set; }
	}
}
