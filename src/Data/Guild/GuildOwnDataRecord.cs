using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Guild
{
	/// <summary>
	/// The user's own standing toward a guild: member, applying or invited, and the role held.
	/// </summary>
	public class GuildOwnDataRecord : RecordBase
	{
		public bool isOwnGuild { get; set; }
		public bool isJoinRequest { get; set; }
		public bool isInvitationRequest { get; set; }
		public int guildRoleMstId { get; set; }
		public DateTime joinTime { get; set; }
	}
}
