using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row: one object that an item shop entry gives.
	/// </summary>
	public class ItemShopDetailMstRecord : CachedRecordBase
	{
		public int itemShopMstId { get; set; }
		public int objectType { get; set; }
		public int objectId { get; set; }
		public int quantity { get; set; }
		public bool isDeleted { get; set; }
	}
}
