/*
 * Creates a GuildConfigurationModel, which sets the member list on the guild model it is given at
 * construction.
 */
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildConfigurationModelFactory : AriesSingleton<GuildConfigurationModelFactory>
	{
		public GuildConfigurationModel Create(GuildModel guildModel, List<GuildUserModel> guildUserModelList)
		{
			return new GuildConfigurationModel(guildModel, guildUserModelList);
		}
	}
}
