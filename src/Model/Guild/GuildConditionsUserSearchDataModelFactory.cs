/*
 * Wraps a possibly null guild user search record in a new data model, whose constructor handles
 * the null.
 */
using Alice.Data.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildConditionsUserSearchDataModelFactory : AriesSingleton<GuildConditionsUserSearchDataModelFactory>
	{
		public GuildConditionsUserSearchDataModel Create(GuildConditionsUserSearchRecord guildConditionsUserSearchRecord)
		{
			return new GuildConditionsUserSearchDataModel(guildConditionsUserSearchRecord);
		}
	}
}
