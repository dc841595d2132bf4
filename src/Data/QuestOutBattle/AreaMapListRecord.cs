/*
 * Holds the same fields as AreaMapList: map and area ids, an areaStatus int, a campaign flag, and
 * total and clear counts.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class AreaMapListRecord : RecordBase
    {
        public int questMapMstId { get; set; }

        public int questAreaMstId { get; set; }

        public int areaStatus { get; set; }

        public bool questCampaign { get; set; }

        public int totalCount { get; set; }

        public int clearCount { get; set; }
    }
}
