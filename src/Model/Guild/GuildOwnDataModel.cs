/*
 * Read-only view of the user's own guild record, exposing membership, join request, invitation,
 * role id and join time. Each property reads the wrapped record at access time, so the model
 * follows changes to that record object and needs a non-null record to be read.
 */
using System;
using Alice.Data.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildOwnDataModel
    {
        private GuildOwnDataRecord guildOwnDataRecord;

        public GuildOwnDataModel(GuildOwnDataRecord guildOwnDataRecord)
        {
            this.guildOwnDataRecord = guildOwnDataRecord;
        }

        public bool IsOwnGuild
        {
            get { return guildOwnDataRecord.isOwnGuild; }
        }

        public bool IsApplying
        {
            get { return guildOwnDataRecord.isJoinRequest; }
        }

        /// <summary>
        /// ギルドからの招待状態
        /// </summary>
        public bool IsInvitationRequest
        {
            get { return guildOwnDataRecord.isInvitationRequest; }
        }

        public int GuildRoleMstId
        {
            get { return guildOwnDataRecord.guildRoleMstId; }
        }

        /// <summary>
        /// 所属時間
        /// </summary>
        public DateTime JoinTime
        {
            get { return guildOwnDataRecord.joinTime; }
        }
    }
}
