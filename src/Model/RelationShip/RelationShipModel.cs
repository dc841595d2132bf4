/*
 * Exposes a relationship record read-only, returning stored fields unchanged. The one exception is
 * the relationship string, which it maps onto RelationShipStatusEnum.
 */
using System;

using Aries.Common;

using Alice.Data.RelationShip;

namespace Alice.Model.RelationShip
{
    public class RelationShipModel
    {
        /// <summary>
        /// Every property reads this record on each access; nothing is copied at construction.
        /// </summary>
        private RelationShipRecord relationShipRecord;

        public RelationShipModel(RelationShipRecord relationShipRecord)
        {
            this.relationShipRecord = relationShipRecord;
        }

        public int RelationshipDataId
        {
            get { return this.relationShipRecord.relationshipDataId; }
        }

        public int UserId
        {
            get { return this.relationShipRecord.userId; }
        }

        public string Name
        {
            get { return this.relationShipRecord.name; }
        }

        public int Level
        {
            get { return this.relationShipRecord.level; }
        }

        public int CharacterMstId
        {
            get { return this.relationShipRecord.characterMstId; }
        }

        public int CharacterLevel
        {
            get { return this.relationShipRecord.characterLevel; }
        }

        public int CurrentJobRoleType
        {
            get { return this.relationShipRecord.currentJobRoleType; }
        }

        public int TotalPower
        {
            get { return this.relationShipRecord.totalPower; }
        }

        public int AttackTotalAttack
        {
            get { return this.relationShipRecord.attackTotalAttack; }
        }

        public int AttackTotalDefence
        {
            get { return this.relationShipRecord.attackTotalDefence; }
        }

        public int MagicTotalAttack
        {
            get { return this.relationShipRecord.magicTotalAttack; }
        }

        public int MagicTotalDefence
        {
            get { return this.relationShipRecord.magicTotalDefence; }
        }

        public DateTime LastAccessTime
        {
            get { return this.relationShipRecord.lastAccessTime; }
        }

        /// <summary>
        /// This is returned as the stored string, unlike the DateTime fields, and is never parsed
        /// here.
        /// </summary>
        public string RecentLoginTime
        {
            get { return this.relationShipRecord.recentLoginTime; }
        }

        public RelationShipStatusEnum Relationship
        {
            get
            {
                // Starting from None means any string that matches no case, including null or a
                // different casing such as "friend", reports None.
                var result = RelationShipStatusEnum.None;
                // The match is exact and case-sensitive against the upper-case codes below.
                switch (this.relationShipRecord.relationship)
                {
                    case "FOLLOW":
                        result = RelationShipStatusEnum.Follow;
                        break;
                    case "FOLLOWED":
                        result = RelationShipStatusEnum.Followed;
                        break;
                    case "FRIEND":
                        result = RelationShipStatusEnum.Friend;
                        break;
                    case "BLOCK":
                        result = RelationShipStatusEnum.Block;
                        break;
                    // This case gives the same result as the fallback; it only makes the known
                    // code explicit.
                    case "NONE":
                        result = RelationShipStatusEnum.None;
                        break;
                }
                return result;
            }
        }

        public DateTime CreatedTime
        {
            get { return this.relationShipRecord.createdTime; }
        }

        public DateTime UpdatedTime
        {
            get { return this.relationShipRecord.updatedTime; }
        }
    }
}
