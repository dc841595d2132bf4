/*
 * Local record for one friend entry: name, character and level, role, total power, card counts for
 * three elements, last access time, relationship text, guild flag and user type.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class QuestFriendRecord : ExcludeDeleteLocalUserRecord
    {
        /// <summary>
        /// As the primary key, userId is unique, so each user has at most one row.
        /// </summary>
        [PrimaryKey]
        public int userId { get; set; }
        public string name { get; set; }
        public int characterMstId { get; set; }
        public int characterLevel { get; set; }
        public int leaderCardMstId { get; set; }
        public int level { get; set; }
        public int jobRoleType { get; set; }
        public int totalPower { get; set; }
        public int fireCardNum { get; set; }
        public int waterCardNum { get; set; }
        public int windCardNum { get; set; }
        // 最終アクセス時間
        public DateTime lastAccessTime { get; set; }
        //関係値
        public string relationship { get; set; }
        // ギルド
        public bool isGuild { get; set; }
        // フレンドタイプ
        public int userType { get; set; }
    }
}
