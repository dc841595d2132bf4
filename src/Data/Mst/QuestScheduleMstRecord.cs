/*
 * Holds one quest schedule entry from master data as settable properties: the area it belongs to,
 * its priority, type and weekday, its date and time bounds, asset and resource names, and an
 * announcement id. There is no logic in it.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    public class QuestScheduleMstRecord : CachedRecordBase
    {
        public int questScheduleMstId { get; set; }
        public int questAreaMstId { get; set; }
        public int priority { get; set; }
        public int type { get; set; }
        public int dayOfWeek { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
        //開放時間 2018/05/15追加
        public DateTime everydayStartTime { get; set; }
        //閉鎖時間 2018/05/15追加
        public DateTime everydayEndTime { get; set; }
        public string assetBundleName { get; set; }
        public string resourceName { get; set; }
        public DateTime createdTime { get; set; }
        public int announceMstId { get; set; }
    }
}
