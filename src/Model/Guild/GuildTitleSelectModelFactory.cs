/*
 * Creates a GuildTitleSelectModel from a guild and its title list, storing both as passed.
 */
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
	public class GuildTitleSelectModelFactory : AriesSingleton<GuildTitleSelectModelFactory>
	{
		public GuildTitleSelectModel Create(GuildModel guildModel, List<GuildTitleModel> guildTitleModelList)
		{
			return new GuildTitleSelectModel(guildModel, guildTitleModelList);
		}
	}
}
