/*
 * Exposes one quest map master record as typed properties, casting its map type, group and level
 * integers to enums. It also derives a display text for the level and a last-group flag from the
 * group.
 */
using System;

using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class AliceQuestMapMstModel
    {
        private AliceQuestMapMstRecord aliceQuestMapMstRecord;

        public AliceQuestMapMstModel(AliceQuestMapMstRecord record)
        {
            this.aliceQuestMapMstRecord = record;
        }

        public int QuestMapMstId { get {return aliceQuestMapMstRecord.questMapMstId;} }
        public QuestMapType MapType { get { return (QuestMapType)aliceQuestMapMstRecord.mapType; } }
        public QuestMapGroupType MapGroup { get { return (QuestMapGroupType)aliceQuestMapMstRecord.mapGroup; } }
        public int MapGroupNum { get { return aliceQuestMapMstRecord.mapGroup; } }
        public QuestLevelType MapGroupLv { get { return (QuestLevelType)aliceQuestMapMstRecord.mapGroupLv; } }
        /// <summary>
        /// Uses the enum member name in upper case; a level value with no named member prints as
        /// its number.
        /// </summary>
        public string MapGroupLvText { get { return MapGroupLv.ToString().ToUpper(); } }
        public string Name { get { return aliceQuestMapMstRecord.name; } }
        public string Description { get { return aliceQuestMapMstRecord.description; } }
        public string AnnounceUrl { get { return aliceQuestMapMstRecord.announceUrl; } }
        public DateTime CreatedTime { get { return aliceQuestMapMstRecord.createdTime; } }
        public bool IsLastMapGroup
        {
            get
            {
                // Takes the count of declared QuestMapGroupType names minus one as the last group.
                // For example, four names give 3, and any MapGroup of 3 or more counts as last.
                var lastGroupType = (QuestMapGroupType) Enum.GetNames(typeof (QuestMapGroupType)).Length - 1;
                return (this.MapGroup >= lastGroupType);
            }
        }
    }
}
