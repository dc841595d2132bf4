/*
 * Holds one navigator talk entry: a name, type and value, first and end motion names, a display
 * type and detail text. NavigatorTalkStoryMstRecord rows point to it through navigatorTalkMstId.
 */
using SQLite4Unity3d;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    [Serializable]
    public class NavigatorTalkMstRecord : CachedRecordBase
    {
        public int navigatorTalkMstId { get; set; }

        public string name { get; set; }

        public int type { get; set; }

        public int value { get; set; }

        public string firstMotion { get; set; }

        public string endMotion { get; set; }

        /// <summary>
        /// This background flag is held as an int, not a bool.
        /// </summary>
        public int isBackground { get; set; }

        public int displayType { get; set; }

        public string detail { get; set; }

        public DateTime createdTime { get; set; }
    }
}
