/*
 * Cached master row for a quest map: map type, group and group level, name, description, an
 * announcement URL and creation time.
 */
using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    public class AliceQuestMapMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        public int questMapMstId { get; set; }
        public int mapType { get; set; }
        public int mapGroup { get; set; }
        public int mapGroupLv { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string announceUrl { get; set; }
        public DateTime createdTime { get; set; }
    }
}
