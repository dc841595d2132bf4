/*
 * Holds a guild and the guild config for the tactics description screen. UpdateTacticsDescription
 * writes the new text into the held guild's GuildDataModel and leaves the config untouched.
 */
using Alice.Model.Config;

namespace Alice.Model.Guild
{
	public class GuildTacticsDescriptionModel
	{
		public GuildTacticsDescriptionModel(GuildModel guildModel, GuildConfigModel guildConfigModel)
		{
			GuildModel = guildModel;

			GuildConfigModel = guildConfigModel;
		}

		public GuildModel GuildModel { get; private set; }

		public GuildConfigModel GuildConfigModel { get; private set; }
        
        public void UpdateTacticsDescription(string tacticsDescription)
        {
            GuildModel.GuildDataModel.SetTacticsDescription(tacticsDescription);
        }
        
    }
}
