/*
 * One present box entry keyed by presentDataId, sent from fromUserId to toUserId. It names an
 * object by type, id and count with a comment, and keeps created, updated, received and truncate
 * times.
 */
using System;

using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace Alice.Data.PresentBox
{
	/// プレゼントボックスデータ.
	public class PresentBoxDataRecord : RecordBase
	{
		[PrimaryKey]
		public int presentDataId { get; set; }
		public int toUserId { get; set; }
		public int fromUserId { get; set; }
		public int objectType { get; set; }
		public int objectId { get; set; }
		public int receivedDataId { get; set; }
		public int num { get; set; }
		public string comment { get; set; }
		public DateTime createdTime { get; set; }
		public DateTime updatedTime { get; set; }
		public DateTime receivedTime { get; set; }
		public DateTime truncateDate { get; set; }
	}
}
