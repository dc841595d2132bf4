/*
 * Groups the stored guild search conditions with the guild and GVG config models. All three are
 * set once in the constructor and have private setters.
 */
using Alice.Model.Config;

namespace Alice.Model.Guild
{
	public class GuildConditionsSearchModel
	{
		public GuildConditionsSearchModel(GuildConditionsSearchDataModel guildConditionsSearchDataModel,
			GuildConfigModel guildConfigModel, GvgConfigModel gvgConfigModel)
		{
			GuildConditionsSearchDataModel = guildConditionsSearchDataModel;
			GuildConfigModel = guildConfigModel;
			GvgConfigModel = gvgConfigModel;
		}

		public GuildConditionsSearchDataModel GuildConditionsSearchDataModel { get; private set; }

		public GuildConfigModel GuildConfigModel { get; private set; }

		public GvgConfigModel GvgConfigModel { get; private set; }
	}
}
