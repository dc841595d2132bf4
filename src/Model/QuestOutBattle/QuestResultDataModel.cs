/*
 * Read-only view over one QuestResultDataRecord, holding the stage id, a result code, the reward
 * count, a character id, the join type and several boolean flags. Every getter reads the record
 * when it is called. Only JoinType converts its value, by casting the raw integer to
 * QuestJoinType.
 */
using Aries.Common;
using Boomlagoon.JSON;
using System;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultDataModel
    {
        private QuestResultDataRecord resultDataRecord;

        public QuestResultDataModel(QuestResultDataRecord resultData)
        {
            resultDataRecord = resultData;
        }

        public int QuestStageMstId
        {
            get { return resultDataRecord.questStageMstId; }
        }

        /// <summary>
        /// Returned as a raw integer; this class gives its values no meaning.
        /// </summary>
        public int Result
        {
            get { return resultDataRecord.result; }
        }

        public int RewardCountAfter
        {
            get { return resultDataRecord.rewardCountAfter; }
        }

        public int CharacterMstId
        {
            get { return resultDataRecord.characterMstId; }
        }

        /// <summary>
        /// The cast is unchecked, so an integer that matches no QuestJoinType member still comes
        /// back as that numeric enum value instead of throwing.
        /// </summary>
        public QuestJoinType JoinType
        {
            get { return (QuestJoinType)resultDataRecord.joinType; }
        }

        /// <summary>
        /// System.Boolean is the same type as bool, which the other flags use.
        /// </summary>
        public Boolean HasGuildRelease
        {
            get { return resultDataRecord.hasGuildRelease; }
        }

        public bool HasQuestEventRelease
        {
            get { return resultDataRecord.hasQuestEventRelease; }
        }

        public bool HasQuestUnitRelease
        {
            get { return resultDataRecord.hasQuestUnitRelease; }
        }

        public bool HasHatredClear
        {
            get { return resultDataRecord.hasHatredClear; }
        }

        public bool HasEventEnded
        {
            get { return resultDataRecord.hasEventEnded; }
        }

        public bool HasPlayedWithFriendOrGuildMember
        {
            get { return resultDataRecord.hasPlayedWithFriendOrGuildMember; }
        }

        public Boolean HasReachedMaxMedalNumLimit
        {
            get { return resultDataRecord.hasReachedMaxMedalNumLimit; }
        }
    }
}
