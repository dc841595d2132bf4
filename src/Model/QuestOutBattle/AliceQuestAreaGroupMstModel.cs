/*
 * Wraps one quest area group master record in a read-only view. Each property returns the matching
 * record field. The area type is converted to QuestAreaType, and IsCrossStory is derived from it.
 * The factory creates the model and the repository hands it out. The model never writes to the
 * record.
 */
using System;
using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class AliceQuestAreaGroupMstModel
    {
        private AliceQuestAreaGroupMstRecord aliceQuestAreaGroupMstRecord;

        public AliceQuestAreaGroupMstModel(AliceQuestAreaGroupMstRecord record)
        {
            this.aliceQuestAreaGroupMstRecord = record;
        }

        public int QuestAreaGroupMstId
        {
            get { return aliceQuestAreaGroupMstRecord.questAreaGroupMstId; }
        }

        public int QuestMapMstId
        {
            get { return aliceQuestAreaGroupMstRecord.questMapMstId; }
        }

        public int CharacterUniqueId
        {
            get { return aliceQuestAreaGroupMstRecord.characterUniqueId; }
        }

        public int CharacterOrderNo
        {
            get { return aliceQuestAreaGroupMstRecord.characterOrderNo; }
        }

        public QuestAreaType QuestAreaType
        {
            // The stored integer is cast with no range check, so a number with no matching
            // QuestAreaType member passes through unchanged.
            get { return (QuestAreaType) aliceQuestAreaGroupMstRecord.questAreaType; }
        }

        public int QuestAreaNo
        {
            get { return aliceQuestAreaGroupMstRecord.questAreaNo; }
        }

        public int QuestAreaMstId
        {
            get { return aliceQuestAreaGroupMstRecord.questAreaMstId; }
        }

        public DateTime CreatedTime
        {
            get { return aliceQuestAreaGroupMstRecord.createdTime; }
        }

        public bool IsCrossStory
        {
            // True only when the converted type equals CrossStory; any other value, defined or
            // not, gives false.
            get { return (this.QuestAreaType == QuestAreaType.CrossStory); }
        }
    }
}
