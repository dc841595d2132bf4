/*
 * Cached master row that maps one id to four effect resource names, one each for no element and
 * for the fire, water and wind elements.
 */
using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    public class EffectResourceNameMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        public int effectResourceNameMstId { get; set; }
        public string noElementEffectName { get; set; }
        public string fireElementEffectName { get; set; }
        public string waterElementEffectName { get; set; }
        public string windElementEffectName { get; set; }
        public DateTime createdTime { get; set; }
    }
}
