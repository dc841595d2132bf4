/*
 * Exposes one guild user config record through read-only properties. A null record is swapped for
 * a newly constructed one, so the getters never dereference null and instead return whatever a
 * fresh record holds.
 */
using Aries.Common;
using Alice.Data.Guild;
using RenvaNix.Core.Local;

namespace Alice.Model.Guild
{
    public class GuildUserConfigDataModel
    {
        private GuildUserConfigDataRecord guildUserConfigDataRecord;

        public GuildUserConfigDataModel(GuildUserConfigDataRecord guildUserConfigDataRecord)
        {
           
            // The parameter, not the field, is replaced here. The assignment below then stores
            // either the given record or the fresh one.
            if (guildUserConfigDataRecord == null)
            {
                guildUserConfigDataRecord = new GuildUserConfigDataRecord();
            }
            this.guildUserConfigDataRecord = guildUserConfigDataRecord;
        }

        public int GuildUserConfigDataId { get { return guildUserConfigDataRecord.guildUserConfigDataId; } }
        public int UserId { get { return guildUserConfigDataRecord.userId; } }
        public int RearguardGvgTimeType { get { return guildUserConfigDataRecord.rearguardGvgTimeType; } }
        public int InvitationGvgJoinType { get { return guildUserConfigDataRecord.invitationGvgJoinType; } }
        public int InvitationGuildRankType { get { return guildUserConfigDataRecord.invitationGuildRankType; } }
        public int InvitationActionType { get { return guildUserConfigDataRecord.invitationActionType; } }
        public bool IsInvitationSearch { get { return guildUserConfigDataRecord.isInvitationSearch; } }
    }
}
