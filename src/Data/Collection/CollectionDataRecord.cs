using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Collection
{
	/// <summary>
	/// Record of one collection object: its type, its id and its maximum level. It has no
	/// [PrimaryKey] column.
	/// </summary>
	public class CollectionDataRecord : RecordBase 
	{
		/// <summary>オブジェクトタイプ</summary>
		public int objectType { get; set; }
			
		/// <summary>オブジェクトID</summary>
		public int objectId { get; set; }

		/// <summary>オブジェクトの最大レベル</summary>
		public int objectMaxLv { get; set; }

	}
}
