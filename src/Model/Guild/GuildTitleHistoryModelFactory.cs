/*
 * Creates a GuildTitleHistoryModel holding the given guild and title list exactly as passed, with
 * no filtering.
 */
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildTitleHistoryModelFactory : AriesSingleton<GuildTitleHistoryModelFactory>
	{
		public GuildTitleHistoryModel Create(GuildModel guildModel, 
		                                     List<GuildTitleModel> guildTitleModelList)
		{
			return new GuildTitleHistoryModel(guildModel, guildTitleModelList);
		}

	}
}
