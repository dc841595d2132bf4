/*
 * Event schedule as four start and end pairs: notice period, selection period, ultimate battle
 * period and ranking display period, each pair bounding one phase.
 */
using UnityEngine;
using System;

namespace Alice.Data.GvgEvent
{
    public class GvgEventScheduleDataRecord : RenvaNix.Core.Local.RecordBase
    {
        public DateTime noticeStartDate { get; set; }
        public DateTime noticeEndDate { get; set; }
        public DateTime selectionStartDate { get; set; }
        public DateTime selectionEndDate { get; set; }
        public DateTime ultimateBattleStartDate { get; set; }
        public DateTime ultimateBattleEndDate { get; set; }
        public DateTime dispRankingStartDate { get; set; }
        public DateTime dispRankingEndDate { get; set; }
    }
}
