/*
 * Maps each master table id, the primary key, to the version number held locally for it.
 */
using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace Alice.Data.MstVersionSummary
{
	public class MstVersionSummaryRecord : RecordBase
	{
		[SQLite4Unity3d.PrimaryKey]
		public int mstTableId { get; set; }
		public int version { get; set; }
	}
}
