/*
 * Pairs one mission-complete reward record with the QuestBaseRewardModel that
 * QuestResultMissionCompleteModelFactory chose from that record's object type.
 */
using Aries.Common;
using Boomlagoon.JSON;
using System;
using Alice.Config;
using Alice.Data.QuestOutBattle;
using Alice.Model.Item;
using Alice.Model.Card;
using Alice.Model.Character;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultMissionCompleteModel
    {
        private QuestMissionCompleteRewardRecord missionCompleteRewardRecord;
        /// <summary>
        /// If the factory got no reward records, this is a QuestRewardAsNonRewardModel and the
        /// record is a newly constructed default one.
        /// </summary>
        public QuestBaseRewardModel QuestRewardModel { get; private set; }

        public QuestResultMissionCompleteModel(QuestMissionCompleteRewardRecord missionCompleteRewardRecord,
            QuestBaseRewardModel questBaseRewardModel)
        {
            this.missionCompleteRewardRecord = missionCompleteRewardRecord;
            this.QuestRewardModel = questBaseRewardModel;
        }

        
        /// <summary>
        /// Cast without a range check, so a value with no matching member comes back as an unnamed
        /// ObjectType value.
        /// </summary>
        public ObjectType Type
        {
            get { return (ObjectType)missionCompleteRewardRecord.objectType; }
        }

        public int ObjectId
        {
            get { return missionCompleteRewardRecord.objectId; }
        }

        public int Num
        {
            get { return missionCompleteRewardRecord.num; }
        }
        
    }
}
