/*
 * Read-only view over one QuestMissionMstRecord. Each property returns the matching record field
 * directly, with no conversion or caching, so the model shows exactly what the master table holds.
 */
using Alice.Data.Mst;
using Boomlagoon.JSON;
using System;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class QuestMissionMstModel
    {
        /// <summary>
        /// Only the constructor sets this, and every getter below reads through it.
        /// </summary>
        private QuestMissionMstRecord questMissionMstRecord;

        public QuestMissionMstModel(QuestMissionMstRecord questMissionMstRecord)
        {
            this.questMissionMstRecord = questMissionMstRecord;
        }

        public int QuestMissionMstId
        {
            get { return questMissionMstRecord.questMissionMstId; }
        }

        /// <summary>
        /// Links the mission to its stage; QuestMissionMstModelRepository.GetListByQuestStageMstId
        /// filters on this field.
        /// </summary>
        public int QuestStageMstId
        {
            get { return questMissionMstRecord.questStageMstId; }
        }

        public string Name
        {
            get { return questMissionMstRecord.name; }
        }

        public string Description
        {
            get { return questMissionMstRecord.description; }
        }

        public int Level
        {
            get { return questMissionMstRecord.level; }
        }

        /// <summary>
        /// This is passed through as a raw integer, as are MissionValue and MissionValue2; this
        /// class gives none of them a meaning.
        /// </summary>
        public int MissionType
        {
            get { return questMissionMstRecord.missionType; }
        }

        public int MissionValue
        {
            get { return questMissionMstRecord.missionValue; }
        }
        public int MissionValue2
        {
            get { return questMissionMstRecord.missionValue2; }
        }

        public DateTime CreatedTime
        {
            get { return questMissionMstRecord.createdTime; }
        }
    }
}
