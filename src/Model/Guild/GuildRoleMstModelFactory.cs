/*
 * Wraps a GuildRoleMstRecord in a GuildRoleMstModel; GuildRoleMstModelRepository calls this for
 * each record it reads.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildRoleMstModelFactory : AriesSingleton<GuildRoleMstModelFactory>
	{
		public GuildRoleMstModel Create(GuildRoleMstRecord guildRoleMstRecord)
		{
			return new GuildRoleMstModel(guildRoleMstRecord);
		}
	}
}
