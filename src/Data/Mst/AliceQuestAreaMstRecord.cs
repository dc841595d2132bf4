/*
 * Cached master row for a quest area within a map: its name, special character ability, background
 * asset bundle and resource, sound cue sheet and cue, BGM, description, a coming-soon flag and
 * creation time.
 */
using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    public class AliceQuestAreaMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        public int questAreaMstId { get; set; }
        public int questMapMstId { get; set; }
        public string name { get; set; }
        public int specialCharacterAbilityMstId { get; set; }
        public string assetBundleName { get; set; }
        public string bgResourceName { get; set; }
        public string cueSheetName { get; set; }
        public string cueName { get; set; }
        public string bgm { get; set; }
        public string description { get; set; }
        public bool isComingSoon { get; set; }
        public DateTime createdTime { get; set; }
    }
}
