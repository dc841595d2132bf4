/*
 * Exposes a tutorial story master record read-only, passing every field through unchanged.
 */
using System;

using Alice.Data.Mst;

namespace Alice.Model.TutorialStory
{
    public class TutorialStoryMstModel
    {
        private TutorialStoryMstRecord tutorialStoryMstRecord;

        public TutorialStoryMstModel(TutorialStoryMstRecord tutorialStoryMstRecord)
        {
            this.tutorialStoryMstRecord = tutorialStoryMstRecord;
        }

        public int TutorialStoryMstId
        {
            get { return this.tutorialStoryMstRecord.tutorialStoryMstId; }
        }

        /// <summary>
        /// This is matched against a TutorialStoryType cast to int when the repository filters by
        /// story type.
        /// </summary>
        public int Type
        {
            get { return this.tutorialStoryMstRecord.type; }
        }

        /// <summary>
        /// 対象ID
        /// </summary>
        public int ObjectId
        {
            get { return this.tutorialStoryMstRecord.objectId; }
        }
        
        public int StoryNo
        {
            get { return this.tutorialStoryMstRecord.storyNo; }
        }

        public string StoryText
        {
            get { return this.tutorialStoryMstRecord.storyText; }
        }

        public int CharacterType
        {
            get { return this.tutorialStoryMstRecord.characterType; }
        }

        /// <summary>
        /// This is returned as a raw int, not a bool; no conversion is made here.
        /// </summary>
        public int IsStop
        {
            get { return this.tutorialStoryMstRecord.isStop; }
        }

        public DateTime CreatedTime
        {
            get { return this.tutorialStoryMstRecord.createdTime; }
        }
    }
}
