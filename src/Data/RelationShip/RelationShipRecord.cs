/*
 * Serializable record for one user in a relationship list: ids, name, levels, role, total power,
 * and attack and magic attack and defence totals. It also holds the last access as a DateTime and
 * as preformatted text, the relationship text and timestamps.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.RelationShip
{
    [Serializable]
    public class RelationShipRecord : RecordBase
    {
        public int relationshipDataId { get; set; }
        public int userId { get; set; }
        public string name { get; set; }
        public int level { get; set; }
        public int characterMstId { get; set; }
        public int characterLevel { get; set; }
        public int currentJobRoleType { get; set; }
        public int totalPower { get; set; }
        public int attackTotalAttack { get; set; }
        public int attackTotalDefence { get; set; }
        public int magicTotalAttack { get; set; }
        public int magicTotalDefence { get; set; }
        //最終ログイン時間
        public DateTime lastAccessTime { get; set; }
        //最終ログイン時間がテキストのもの
        public string recentLoginTime { get; set; }
        public string relationship { get; set; }
        public DateTime createdTime { get; set; }
        public DateTime updatedTime { get; set; }
    }
}
