/*
 * Builds a search model by pairing the given search data with guild and GVG config models, both
 * fetched from ConfigRepository on each Create call.
 */
using Alice.Model.Config;
using Aries.Common;

namespace Alice.Model.Guild 
{
    public class GuildConditionsSearchModelFactory : AriesSingleton<GuildConditionsSearchModelFactory>
    {
        public GuildConditionsSearchModel Create(GuildConditionsSearchDataModel guildConditionsSearchDataModel)
        {
            GuildConfigModel guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel(); 
            GvgConfigModel gvgConfigModel = ConfigRepository.Instance.GetGvgConfig();
            return new GuildConditionsSearchModel(guildConditionsSearchDataModel,guildConfigModel,gvgConfigModel);
        }
    }
}
