using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one guild role, available from requireGuildLevel.
	/// </summary>
	public class GuildRoleMstRecord : CachedRecordBase
	{
		public int guildRoleMstId { get; set; }
		public string guildRoleName { get; set; }
		public string guildRoleDetail { get; set; }
		public string roleImage { get; set; }
		public int requireGuildLevel { get; set; }
		public int guildRoleType { get; set; }
		public int guildRoleNum { get; set; }
	}
}
