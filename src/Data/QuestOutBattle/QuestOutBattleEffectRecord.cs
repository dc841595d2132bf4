/*
 * Holds nine boolean do* flags, such as doRankUp and doNoticeMovie, all false on a new instance.
 * The class derives from ExcludeDeleteLocalUserRecord rather than RecordBase.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class QuestOutBattleEffectRecord : ExcludeDeleteLocalUserRecord
    {
        public bool doReleaseNewArea { get; set; }

        public bool doReleaseNewMap { get; set; }

        public bool doReleaseUnitRelease { get; set; }

        public bool doReleaseEventRelease { get; set; }

        public bool doEnergySavingTutorial { get; set; }

        public bool doRankUp { get; set; }

        public bool doStageFirstClear { get; set; }

        public bool doMissionComplete { get; set; }

        public bool doNoticeMovie { get; set; }
    }
}
