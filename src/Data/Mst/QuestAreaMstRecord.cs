/*
 * Holds one quest area row, tied to its map by questMapMstId (the key of QuestMapMstRecord). It
 * carries a name, a description, background asset bundle and resource names, and a BGM name.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class QuestAreaMstRecord : CachedRecordBase
    {
        public int questAreaMstId { get; set; }

        public int questMapMstId { get; set; }

        public string name { get; set; }

        public string assetBundleName { get; set; }

        public string bgResourceName { get; set; }

        public string bgm { get; set; }

        public string description { get; set; }

        public DateTime createdTime { get; set; }
    }
}
