namespace Aries.SQLite
{
	/// <summary>
	/// Settings of the local SQLite databases.
	/// </summary>
	public interface ISQLiteConfig
	{
	}
}
