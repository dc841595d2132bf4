/*
 * Exposes one guild role master record as read-only properties, each returning the stored field
 * unchanged. Unlike GuildTitleMstModel, this model does not replace a null record, so the record
 * passed in must not be null.
 */
using Alice.Data.Mst;

namespace Alice.Model.Guild
{
	public class GuildRoleMstModel
	{
		public GuildRoleMstModel(GuildRoleMstRecord guildRoleMstRecord)
		{
			this.guildRoleMstRecord = guildRoleMstRecord;
		}

		public int GuildRoleMstId { get { return guildRoleMstRecord.guildRoleMstId; } }
		public string GuildRoleName { get { return guildRoleMstRecord.guildRoleName; } }
		public string GuildRoleDetail { get { return guildRoleMstRecord.guildRoleDetail; } }
		public string RoleImage { get { return guildRoleMstRecord.roleImage; } }
		public int RequireGuildLevel { get { return guildRoleMstRecord.requireGuildLevel; } }
		public int GuildRoleType { get { return guildRoleMstRecord.guildRoleType; } }
		public int GuildRoleNum { get { return guildRoleMstRecord.guildRoleNum; } }

		private readonly GuildRoleMstRecord guildRoleMstRecord;
	}
}
