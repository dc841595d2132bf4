/*
 * Wraps a profile API response and passes most fields through unchanged. The two relationship
 * strings go through one shared mapping into RelationShipStatusEnum values, and every property
 * reads the response on each access, so the model keeps no copy.
 */
using Alice.Model.RelationShip;
using Alice.Net.Http.Profile;

namespace Alice.Model.Profile
{
    public class ProfileModel
    {

        /// <summary>
        /// Only the constructor sets this, so a null response makes every property access throw.
        /// </summary>
        private GetAliceProfileDataRes getAliceProfileDataRes;

        public ProfileModel (GetAliceProfileDataRes getAliceProfileDataRes)
        {
            this.getAliceProfileDataRes = getAliceProfileDataRes;
        }

        public int UserId {
            get { return getAliceProfileDataRes.userId; }
        }

        public string UserName {
            get { return getAliceProfileDataRes.userName; }
        }

        public int Level {
            get { return getAliceProfileDataRes.level; }
        }

        public int CurrentUserTitleMstId {
            get { return getAliceProfileDataRes.currentUserTitleMstId; }
        }

        public int CurrentJobMstId {
            get { return getAliceProfileDataRes.currentJobMstId; }
        }

        public int CurrentCharacterMstId {
            get { return getAliceProfileDataRes.currentCharacterMstId; }
        }

        public int PlayerId {
            get { return getAliceProfileDataRes.playerId; }
        }

        public string Comment {
            get { return getAliceProfileDataRes.comment; }
        }

        /// <summary>
        /// Relationship and TargetRelationship use the same mapping, applied to the response's
        /// relationship and targetRelationship strings respectively.
        /// </summary>
        public RelationShipStatusEnum Relationship
        {
            get {
				return GetRelationship (getAliceProfileDataRes.relationship);
            }
        }

		public RelationShipStatusEnum TargetRelationship {
			get { return GetRelationship (getAliceProfileDataRes.targetRelationship); }
		}

        public int GuildDataId {
            get { return getAliceProfileDataRes.guildDataId; }
        }

        public bool IsGuildAvailable {
            get { return getAliceProfileDataRes.isGuildAvailable; }
        }

        public bool IsJoinGuild {
            get { return getAliceProfileDataRes.isJoinGuild; }
        }

        public string GuildName {
            get { return getAliceProfileDataRes.guildName; }
        }       

        /// <summary>
        /// Win and loss counts are returned separately, and no ratio is derived here.
        /// </summary>
        public int GvgWin {
            get { return getAliceProfileDataRes.gvgWin; }
        }

        public int GvgLose {
            get { return getAliceProfileDataRes.gvgLose; }
        }
        
        /// <summary>
        /// The total and the four attack and defence powers are returned as stored; the total is
        /// not recomputed from its parts.
        /// </summary>
        public int TotalPower {
            get { return getAliceProfileDataRes.totalPower; }
        }
        
        public int AttackTotalPower {
            get { return getAliceProfileDataRes.attackTotalPower; }
        }
        
        public int DefenceTotalPower {
            get { return getAliceProfileDataRes.defenceTotalPower; }
        }
        
        public int MagicAttackTotalPower {
            get { return getAliceProfileDataRes.magicAttackTotalPower; }
        }
        
        public int MagicDefenceTotalPower {
            get { return getAliceProfileDataRes.magicDefenceTotalPower; }
        }

        public int AppealWeaponCardMstId {
            get { return getAliceProfileDataRes.appealWeaponCardMstId; }
        }

        public int AppealNightmareCardMstId {
            get { return getAliceProfileDataRes.appealNightmareCardMstId; }
        }
            
		/// <summary>
		/// Maps an exact, case-sensitive string to the enum, where FOLLOW, FOLLOWED, FRIEND, BLOCK
		/// and NONE each select their member. Any other value, such as "Friend", falls through to
		/// None. A null string matches no case in a C# switch, so it also gives None.
		/// </summary>
		RelationShipStatusEnum GetRelationship (string relationship)
		{
			// Starting at None means unmatched input needs no default branch.
			RelationShipStatusEnum rel = RelationShipStatusEnum.None;
			switch (relationship) {
			case "FOLLOW" :
				rel = RelationShipStatusEnum.Follow;
				break;

			case "FOLLOWED" :
				rel = RelationShipStatusEnum.Followed;
				break;

			case "FRIEND" :
				rel = RelationShipStatusEnum.Friend;
				break;

			case "BLOCK" :
				rel = RelationShipStatusEnum.Block;
				break;
			case "NONE":
				rel = RelationShipStatusEnum.None;
				break;
			}

			return rel;
		}
    }
}
