/*
 * Wraps a GuildTitleMstRecord, null included, in a GuildTitleMstModel for the repository.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildTitleMstModelFactory : AriesSingleton<GuildTitleMstModelFactory>
	{
		public GuildTitleMstModel Create(GuildTitleMstRecord guildTitleMstRecord)
		{
			return new GuildTitleMstModel(guildTitleMstRecord);
		}
	}

}
