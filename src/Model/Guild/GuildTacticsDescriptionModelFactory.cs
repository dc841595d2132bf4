/*
 * Builds a GuildTacticsDescriptionModel for the given guild, reading the guild config from
 * ConfigRepository each time one is created.
 */
using Alice.Model.Config;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildTacticsDescriptionModelFactory : AriesSingleton<GuildTacticsDescriptionModelFactory>
    {
        public GuildTacticsDescriptionModel Create(GuildModel guildModel)
        {
            var guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();

            return new GuildTacticsDescriptionModel(guildModel, guildConfigModel);
        }
    }
}
