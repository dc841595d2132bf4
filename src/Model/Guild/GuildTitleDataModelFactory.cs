/*
 * Wraps a GuildTitleDataRecord in a GuildTitleDataModel for the title data repository and
 * GuildTitleModelFactory.
 */
using Alice.Data.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildTitleDataModelFactory : AriesSingleton<GuildTitleDataModelFactory>
	{
		public GuildTitleDataModel Create(GuildTitleDataRecord guildTitleDataRecord)
		{
			return new GuildTitleDataModel(guildTitleDataRecord);
		}
	}
}
