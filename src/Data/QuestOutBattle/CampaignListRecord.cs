/*
 * Holds a campaign entry for an area and stage: a type and value, a remaining time held as an int,
 * and the daily end time.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class CampaignListRecord : RecordBase
    {
        public int questAreaMstId { get; set; }

        public int questStageMstId { get; set; }

        public int campaignType { get; set; }

        public int campaignValue { get; set; }

        public int remainTime { get; set; }

        public DateTime everydayEndTime { get; set; }
    }
}
