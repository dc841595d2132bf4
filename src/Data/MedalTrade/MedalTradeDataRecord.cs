/*
 * Local table row keyed by medalTradeDataId that counts a user's trades for one medal trade master
 * entry, with a reset time and creation and update times.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.MedalTrade
{
    public class MedalTradeDataRecord : RenvaNix.Core.Local.RecordBase
    {
        [SQLite4Unity3d.PrimaryKey]
        public int medalTradeDataId { get; set; }
        public int medalTradeMstId { get; set; }
        public int userId { get; set; }
        public DateTime resetTime { get; set; }
        public int count { get; set; }
        public DateTime createdTime { get; set; }
        public DateTime updatedTime { get; set; }
    }
}
