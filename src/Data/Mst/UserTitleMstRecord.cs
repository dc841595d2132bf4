/*
 * Holds a user title row with the same fields as GuildTitleMstRecord: name, detail, asset bundle
 * and resource names, a limit time and a creation time.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[Serializable]
	public class UserTitleMstRecord : CachedRecordBase
	{
		public int userTitleMstId { get; set; }

		public string name { get; set; }

		public string detail { get; set; }

		public string assetBundleName { get; set; }

		public string resourceName { get; set; }

		public DateTime limitTime { get; set; }

		public DateTime createdTime { get; set; }
	}
}
