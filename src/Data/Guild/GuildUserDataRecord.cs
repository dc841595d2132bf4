using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Guild
{
	/// <summary>
	/// One member's place in a guild: guild, role, points and join time.
	/// </summary>
	public class GuildUserDataRecord : RecordBase
	{
		public int guildDataId { get; set; }
		public int guildPoint { get; set; }
		public int guildRoleMstId { get; set; }
		public DateTime joinTime { get; set; }
	}
}
