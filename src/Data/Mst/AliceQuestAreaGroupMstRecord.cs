/*
 * Cached master row that places a quest area in a map's group. It links map, character and area
 * ids and adds the character's order, the area type and the area number.
 */
using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    public class AliceQuestAreaGroupMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        public int questAreaGroupMstId { get; set; }
        public int questMapMstId { get; set; }
        public int characterUniqueId { get; set; }
        public int characterOrderNo { get; set; }
        public int questAreaType { get; set; }
        public int questAreaNo { get; set; }
        public int questAreaMstId { get; set; }
        public DateTime createdTime { get; set; }
    }
}
