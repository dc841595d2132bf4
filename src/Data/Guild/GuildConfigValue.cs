/*
 * Keeps the guild name and text length limits, list sizes and the labels for each search and
 * invitation choice as public serializable fields.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Guild
{
    /// <summary>
    /// Guild limits and the choice lists of the guild search and invitation settings, as sent in
    /// the server configuration.
    /// </summary>
    [Serializable]
    public class GuildConfigValue : StoredValueBase
    {
        public int maxGuildNameLength;
        public int minGuildNameLength;
        public int maxGuildDataNum;
        public int maxGuildDescriptionLength;
        public int maxSubscriptionCommentLength;
        public int maxGvgPushCallCommentLength;
        public int maxTacticsDescriptionLength;
        public string[] guildRank;
        public int guildSearchResultNum;
        public int guildJoinRequestNum;
        public int guildInvitationNum;
        public int guildInvitationSearch;
        public int userInvitationRequestNum;
        /// <summary>
        /// subscriptionPowerType is the only int list; the other choice lists hold strings.
        /// </summary>
        public int[] subscriptionPowerType;
        public string[] subscriptionGvgJoinType;
        public string[] subscriptionActionType;
        public string[] subscriptionStyleType;
        /// <summary>
        /// These invitation lists share their names with the int fields of
        /// GuildUserConfigDataRecord.
        /// </summary>
        public string[] invitationGvgJoinType;
        public string[] invitationGuildRankType;
        public string[] invitationActionType;
    }
}
