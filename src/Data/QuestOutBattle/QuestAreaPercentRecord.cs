/*
 * Holds the progress of one quest area for a character: ordering fields, stage and mission totals,
 * clears and percents, a campaign flag with its campaign id, and an area status.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class QuestAreaPercentRecord : RecordBase
    {
        public int characterUniqueId { get; set; }

        public int characterOrderNo { get; set; }

        public int questAreaType { get; set; }

        public int questAreaNo { get; set; }

        public int questAreaMstId { get; set; }

        public int stageTotal { get; set; }

        public int stageClear { get; set; }

        /// <summary>
        /// These percent fields are stored ints. Nothing here derives them from the total and clear
        /// counts.
        /// </summary>
        public int stagePercent { get; set; }

        public int missionTotal { get; set; }

        public int missionClear { get; set; }

        public int missionPercent { get; set; }

        public bool isCampaign { get; set; }

        public int questCampaignMstId { get; set; }

        public int areaStatus { get; set; }
    }
}
