/*
 * Describes one Serializable room item: a footprint of lengthX by lengthY with groundRangeY, an
 * installationRange kept as a raw string, a sellPrice and resource name.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[Serializable]
	public class RoomItemMstRecord : CachedRecordBase
	{
		public int roomItemMstId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public int akbMemberMstId { get; set; }
		public int type { get; set; }
		public int priority { get; set; }
		public int lengthX { get; set; }
		public int lengthY { get; set; }
		public int groundRangeY { get; set; }
		public string installationRange { get; set; }
		public int sellPrice { get; set; }
		public string resourceName { get; set; }
	}
}
