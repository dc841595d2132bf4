/*
 * Holds, per character, stage and mission totals, clears and percents as ints. The percents are
 * stored values, not computed from the counts here.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class QuestAreaCharacterPercentRecord : RecordBase
    {
        public int characterUniqueId { get; set; }

        public int stageTotal { get; set; }

        public int stageClear { get; set; }

        public int stagePercent { get; set; }

        public int missionTotal { get; set; }

        public int missionClear { get; set; }

        public int missionPercent { get; set; }
    }
}
