/*
 * Creates a GuildConditionsSearchDataModel from a record that may be null and leaves the null
 * handling to the model's constructor.
 */
using Alice.Data.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildConditionsSearchDataModelFactory : AriesSingleton<GuildConditionsSearchDataModelFactory>
	{
		public GuildConditionsSearchDataModel Create(GuildConditionsSearchRecord guildConditionsSearchRecord)
		{
			return new GuildConditionsSearchDataModel(guildConditionsSearchRecord);
		}
	}
}
