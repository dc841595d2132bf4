/*
 * Plain data row for a guild title, holding a name, detail text, asset bundle and resource names,
 * a limit time and a creation time.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    [Serializable]
    public class GuildTitleMstRecord : CachedRecordBase
    {
        public int guildTitleMstId { get; set; }

        public string name { get; set; }

        public string detail { get; set; }

        public string assetBundleName { get; set; }

        public string resourceName { get; set; }

        public DateTime limitTime { get; set; }

        public DateTime createdTime { get; set; }
    }
}
