namespace Aries.SQLite
{
	/// <summary>
	/// The default SQLite settings.
	/// </summary>
	public class SQLiteConfigDefault : ISQLiteConfig
	{
		public SQLiteConfigDefault()
		{
		}
	}
}
