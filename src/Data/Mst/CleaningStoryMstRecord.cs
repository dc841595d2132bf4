/*
 * Cached master row keyed by cleaningStoryMstId for a character's cleaning story: type, start and
 * end times, text, view time, thumbnail asset and position, and voice cue.
 */
using System;
using RenvaNix.Core.Local;
using UnityEngine;

namespace Alice.Data.Mst
{
    public class CleaningStoryMstRecord : RenvaNix.Core.Local.CachedRecordBase
    {
        [SQLite4Unity3d.PrimaryKey]
        public int cleaningStoryMstId { get; set; }
        public int characterUniqueId { get; set; }
        public int storyType { get; set; }
        /// <summary>
        /// Start and end are plain ints, not DateTime like createdTime.
        /// </summary>
        public int storyStartTime { get; set; }
        public int storyEndTime { get; set; }
        public string storyText { get; set; }
        public int storyViewTime { get; set; }
        public string assetBundleName { get; set; }
        public string thumbResourceName { get; set; }
        public int thumbPosition { get; set; }
        public string voiceQueueSheet { get; set; }
        public string voiceQueueName { get; set; }
        public DateTime createdTime { get; set; }
    }
}
