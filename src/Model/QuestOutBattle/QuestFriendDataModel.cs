/*
 * Wraps one friend record for quest use and adds two derived values: RelationshipType, parsed from
 * the relationship string, and UserType, cast from the stored int. RelationshipType is worked out
 * in the constructor. SetRelationship works it out again and also writes the string back into the
 * held record. The record and the parsed value stay in step as long as relationship changes go
 * through that method.
 */
using Alice.Data.QuestOutBattle;
using Alice.Model.RelationShip;
using System;

namespace Alice.Model.QuestOutBattle
{
	[Dump]
	public class QuestFriendDataModel
	{
		private QuestFriendRecord friendData;

		public QuestFriendDataModel (QuestFriendRecord friendData)
		{
			this.friendData = friendData;
			// The relationship is parsed once here. Reading Relationship later does not parse it
			// again, so only SetRelationship refreshes RelationshipType.
			RelationshipType = ConvertStringToType (friendData.relationship);
		}

		public int UserId {
			get {
				return this.friendData.userId;
			}
		}

		public string Name {
			get {
				return friendData.name;
			}
		}

		public int CharacterMstId {
			get {
				return friendData.characterMstId;
			}
		}

		public int CharacterLevel {
			get {
				return friendData.characterLevel;
			}
		}

		public int LeaderCardMstId {
			get {
				return friendData.leaderCardMstId;
			}
		}

		public int Level {
			get {
				return friendData.level;
			}
		}

		public int JobRoleType {
			get {
				return friendData.jobRoleType;
			}
		}

		public int TotalPower {
			get {
				return friendData.totalPower;
			}
		}

		public int FireCardNum {
			get {
				return friendData.fireCardNum;
			}
		}

		public int WaterCardNum {
			get {
				return friendData.waterCardNum;
			}
		}

		public int WindCardNum {
			get {
				return friendData.windCardNum;
			}
		}

		public DateTime LastAccessTime {
			get {
				return friendData.lastAccessTime;
			}
		}

		public string Relationship {
			get {
				return friendData.relationship;
			}
		}

		public bool IsGuild {
			get {
				return friendData.isGuild;
			}
		}

		public QuestUserType UserType {
			get {
				// An int with no named member, such as 4, casts to an unnamed QuestUserType value,
				// and IsPlayer is then false.
				return (QuestUserType)friendData.userType;
			}
		}

		public enum QuestUserType
		{
			None = 0,
			Player = 1,
			Com = 2,
			Enemy = 3,
		}

		public RelationShipStatusEnum RelationshipType { get; private set; }

		/// <summary>
		/// Compares the lower-cased text with each RelationShipStatusEnum member name, lower-cased
		/// as well. For example, "NONE" or "none" both match None, and any text with no match also
		/// gives None. A null text throws at ToLower.
		/// </summary>
		public static RelationShipStatusEnum ConvertStringToType (string text)
		{
			RelationShipStatusEnum result = RelationShipStatusEnum.None;

			foreach (RelationShipStatusEnum status in Enum.GetValues(typeof(RelationShipStatusEnum))) {
				if (status.ToString ().ToLower () == text.ToLower ()) {
					result = status;
					break;
				}
			}
			return result;
		}

		public void SetRelationship (string relationship)
		{
			// This also updates the held record, so the repository's ConvertModelToRecord picks up
			// the new string when the model is saved.
			friendData.relationship = relationship;
			RelationshipType = ConvertStringToType (relationship);

		}

		public bool IsPlayer {
			get {
				return UserType == QuestUserType.Player;
			}
        }
    }
}
