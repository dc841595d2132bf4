using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one chat stamp and the message it stands for.
	/// </summary>
	public class ChatStampMstRecord : CachedRecordBase
	{
		public int chatStampMstId { get; set; }
		public string replaceMessage { get; set; }
	}
}
