/*
 * Cached master row holding a character story text and the level at which it is released.
 */
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    public class CharacterStoryMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        public int characterStoryMstId { get; set; }
        public int characterMstId { get; set; }
        public int releaseLevel { get; set; }
        public string story { get; set; }
    }
}
