/*
 * Holds the local user's quest state: join status, four friend slots, the medal count with its
 * reset time, and creation and update times.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    // テーブル名：UserQuestDataRecord
    public class UserQuestDataRecord : ExcludeDeleteLocalUserRecord
    {
        public int joinStatus { get; set; }
        /// <summary>
        /// Four slots, one column each, the same count as maxQuestFriendNum.
        /// </summary>
        public int joinFriend1 { get; set; }
        public int joinFriend2 { get; set; }
        public int joinFriend3 { get; set; }
        public int joinFriend4 { get; set; }

        public int medalNum { get; set; }
        public DateTime medalResetTime { get; set; }

        public DateTime createdTime { get; set; }
        public DateTime updatedTime { get; set; }
    }
}
