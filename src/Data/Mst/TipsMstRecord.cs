/*
 * One tips entry with title and text, a type and a rate, optional character links, and the
 * resource and asset bundle names to load.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class TipsMstRecord : CachedRecordBase
	{
		public int tipsMstId { get; set; }
		public string title { get; set; }
		public string tips { get; set; }
		public int type { get; set; }
		public int rate { get; set; }
		public int characterMstId { get; set; }
		public int akbMemberMstId { get; set; }
		public string resourceName { get; set; }
		public string assetBundleName { get; set; }
	}
}
