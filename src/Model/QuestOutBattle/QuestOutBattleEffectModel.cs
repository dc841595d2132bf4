/*
 * Exposes nine boolean flags of one QuestOutBattleEffectRecord as read-only properties. Each
 * getter reads the record field on every access, and no flag is worked out from another.
 */
using Aries.Common;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class QuestOutBattleEffectModel
    {
        /// <summary>
        /// Only the constructor sets this, and every property below reads from it.
        /// </summary>
        private QuestOutBattleEffectRecord questOutBattleEffectRecord;

        public QuestOutBattleEffectModel(QuestOutBattleEffectRecord questOutBattleEffectRecord)
        {
            this.questOutBattleEffectRecord = questOutBattleEffectRecord;
        }

        /// <summary>
        /// The flags are independent of one another, so callers check each one they need
        /// separately.
        /// </summary>
        public bool DoReleaseNewArea
        {
            get { return questOutBattleEffectRecord.doReleaseNewArea; }
        }

        public bool DoReleaseNewMap
        {
            get { return questOutBattleEffectRecord.doReleaseNewMap; }
        }

        public bool DoReleaseUnitRelease
        {
            get { return questOutBattleEffectRecord.doReleaseUnitRelease; }
        }

        public bool DoReleaseEventRelease
        {
            get { return questOutBattleEffectRecord.doReleaseEventRelease; }
        }

        public bool DoEnergySavingTutorial
        {
            get { return questOutBattleEffectRecord.doEnergySavingTutorial; }
        }

        public bool DoRankUp
        {
            get { return questOutBattleEffectRecord.doRankUp; }
        }

        public bool DoStageFirstClear
        {
            get { return questOutBattleEffectRecord.doStageFirstClear; }
        }

        public bool DoMissionComplete
        {
            get { return questOutBattleEffectRecord.doMissionComplete; }
        }

        public bool DoNoticeMovie
        {
            get { return questOutBattleEffectRecord.doNoticeMovie; }
        }     
    }
}
