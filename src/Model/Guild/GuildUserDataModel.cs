/*
 * Bundles a guild member's user, membership and config records and exposes their fields through
 * read-only properties. GuildMemberInfo carries the raw records plus a total power value.
 * GuildUserDataModel copies those references and scalars in its constructor and reads the records
 * on each property access.
 */
using System;
using Alice.Data.Guild;
using Alice.Data.User;

namespace Alice.Model.Guild
{
    /// <summary>
    /// Plain holder of one member's records. Of its three records, only guildUserConfigData is
    /// null-checked by GuildUserDataModel.
    /// </summary>
    public class GuildMemberInfo
    {
        public UserDataRecord userData;
        public GuildUserDataRecord guildUserData;
        public GuildUserConfigDataRecord guildUserConfigData;
        public int totalPower;
    }

    public class GuildUserDataModel
    {
        private GuildUserDataRecord guildUserData;
        private UserDataRecord userData;
        private GuildUserConfigDataRecord guildUserConfigData;
        public GuildUserDataModel(GuildMemberInfo guildMemberInfo, bool isOwnData)
        {
            this.guildUserData = guildMemberInfo.guildUserData;
            this.userData = guildMemberInfo.userData;
            // A missing config record is replaced by a fresh one, so the config getters below can
            // be read for members without saved settings. userData and guildUserData get no such
            // substitute and must be non-null before their getters are used.
            this.guildUserConfigData = guildMemberInfo.guildUserConfigData == null ? new GuildUserConfigDataRecord() : guildMemberInfo.guildUserConfigData;
            TotalPower = guildMemberInfo.totalPower;
            IsOwnData = isOwnData;
        }

        public int UserId { get { return userData.userId; } }
        public string Name { get { return userData.name; } }
        public int Level { get { return userData.level; } }
        /// <summary>
        /// Comes from the user record's gvgCharacterMstId field, not from a general character id.
        /// </summary>
        public int CharacterMstId { get { return userData.gvgCharacterMstId; } }
        public DateTime LastAccessTime { get { return userData.lastAccessTime; } }
        public string RecentLoginTime { get { return userData.recentLoginTime; } }
        public int GuildDataId { get { return guildUserData.guildDataId; } }
        public int GuildPoint { get { return guildUserData.guildPoint; } }
        public int GuildRoleMstId { get { return guildUserData.guildRoleMstId; } }
        public DateTime JoinTime { get { return guildUserData.joinTime; } }
        public int GuildUserConfigDataId { get { return guildUserConfigData.guildUserConfigDataId; } }
        public int RearguardGvgTimeType { get { return guildUserConfigData.rearguardGvgTimeType; } }
        public int InvitationGvgJoinType { get { return guildUserConfigData.invitationGvgJoinType; } }
        public int InvitationGuildRankType { get { return guildUserConfigData.invitationGuildRankType; } }
        public int InvitationActionType { get { return guildUserConfigData.invitationActionType; } }
        public bool IsInvitationSearch { get { return guildUserConfigData.isInvitationSearch; } }

        public int TotalPower { get; private set; }
        public bool IsOwnData { get; private set; }
    }
}
