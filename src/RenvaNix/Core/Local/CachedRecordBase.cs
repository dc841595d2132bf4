namespace RenvaNix.Core.Local
{
	/// <summary>
	/// A record whose query results Rdb keeps in RecordCache, so repeated reads skip the database.
	/// </summary>
	public class CachedRecordBase : RecordBase
	{
	}
}
