/*
 * Stores the user's battle time choice and invitation choices as ints, with isInvitationSearch as
 * a flag; the invitation fields share names with GuildConfigValue's lists.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Guild
{
	/// <summary>
	/// One user's guild search and invitation settings.
	/// </summary>
	public class GuildUserConfigDataRecord : RecordBase
	{
		public int guildUserConfigDataId { get; set; }
		public int userId { get; set; }
		public int rearguardGvgTimeType { get; set; }
		public int invitationGvgJoinType { get; set; }
		public int invitationGuildRankType { get; set; }
		public int invitationActionType { get; set; }
		public bool isInvitationSearch { get; set; }
	}
}
