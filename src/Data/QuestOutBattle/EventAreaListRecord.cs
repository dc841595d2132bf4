/*
 * Holds an event area entry keyed by questScheduleMstId and questAreaMstId. It carries a status, a
 * campaign flag, total and clear counts, a remaining time, background asset names, and a queue
 * sheet and queue name.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class EventAreaListRecord : RecordBase
    {
        public int questScheduleMstId { get; set; }

        public int questAreaMstId { get; set; }

        public int areaStatus { get; set; }

        public bool questCampaign { get; set; }

        public int totalCount { get; set; }

        public int clearCount { get; set; }

        public int remainTime { get; set; }

        public string assetBundleName { get; set; }

        public string bgResourceName { get; set; }

        public string queueSheetName { get; set; }

        public string queueName { get; set; }
    }
}
