/*
 * Wraps one quest story master record and exposes its fields as read-only properties. Each getter
 * reads the wrapped record on every access, so the model keeps no copy of the values. The record
 * is stored as passed, with no null check, so a model built from null throws on any property read.
 */
using System;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>クエストストーリーマスターのモデルクラス</summary>
    public class QuestStoryMstModel
    {
        /// <summary>
        /// The only state here; it is set once in the constructor and never reassigned.
        /// </summary>
        private Data.Mst.QuestStoryMstRecord questStoryMstRecord;

        public QuestStoryMstModel(Data.Mst.QuestStoryMstRecord questStoryMstRecord)
        {
            this.questStoryMstRecord = questStoryMstRecord;
        }

        public int QuestStoryMstId
        {
            get { return questStoryMstRecord.questStoryMstId; }
        }

        public int QuestMapMstId
        {
            get { return questStoryMstRecord.questMapMstId; }
        }

        public int StoryNo
        {
            get { return questStoryMstRecord.storyNo; }
        }

        public string StoryText
        {
            get { return questStoryMstRecord.storyText; }
        }

        /// <summary>
        /// Returned as a raw int with no enum conversion.
        /// </summary>
        public int LocationType
        {
            get { return questStoryMstRecord.locationType; }
        }

        public int CharacterType
        {
            get { return questStoryMstRecord.characterType; }
        }

        public int PridelorMemberMstId
        {
            get { return questStoryMstRecord.pridelorMemberMstId; }
        }

        public int EmotionType
        {
            get { return questStoryMstRecord.emotionType; }
        }

        public string Voice
        {
            get { return questStoryMstRecord.voice; }
        }

        public DateTime CreatedTime
        {
            get { return questStoryMstRecord.createdTime; }
        }
    }
}
