namespace Aries.SQLite
{
	/// <summary>
	/// Whether a database file is opened to read only or to write.
	/// </summary>
	public enum StorageUsage
	{
		ForRead,
		ForWrite,
	}
}
