using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one costume, keyed by costumeMstId.
	/// </summary>
	public class CostumeMstRecord : CachedRecordBase
	{
		public int costumeMstId { get; set; }
	}
}
