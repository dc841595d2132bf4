/*
 * Describes a relationship between userId and targetUserId, with the kind of relationship held as
 * a string and a separate view flag for each side. The remaining fields give a profile: name,
 * level, total, attack and defence power, favourite member, leader card and guild role.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.RelationShip
{
    [Serializable]
    public class RelationShipDataRecord : RecordBase
    {
        public int relationshipDataId { get; set; }
        public int userId { get; set; }
        public int targetUserId { get; set; }
        public string relationship { get; set; }
        public int viewFlag { get; set; }
        public int targetViewFlag { get; set; }
        public string name { get; set; }
        public int level { get; set; }
        public int totalPower { get; set; }
        public int attackTotalPower { get; set; }
        public int defenceTotalPower { get; set; }
        public int favoritePridelorMember1 { get; set; }
        public int leaderCardMstId { get; set; }
        public int guildRoleMstId { get; set; }
        /// <summary>
        /// Login time appears twice, as a string here and as a DateTime in loginTime; nothing in
        /// this class keeps the two in step.
        /// </summary>
        public string recentLoginTime { get; set; }
        public DateTime loginTime { get; set; }
        public DateTime createdTime { get; set; }
        public DateTime updatedTime { get; set; }
    }
}
