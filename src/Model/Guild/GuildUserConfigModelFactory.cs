/*
 * Assembles GuildUserConfigModel instances and fetches the GvG and guild config from
 * ConfigRepository on every call.
 */
using Alice.Data.Guild;
using Alice.Model.Config;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildUserConfigModelFactory : AriesSingleton<GuildUserConfigModelFactory>
    {
        public GuildUserConfigModel Create(GuildUserConfigDataModel guildUserConfigDataModel)
        {
            GvgConfigModel gvgConfigModel = AriesSingleton<ConfigRepository>.Instance.GetGvgConfig();
            GuildConfigModel guildConfigModel = AriesSingleton<ConfigRepository>.Instance.GetGuildConfigModel();
            return new GuildUserConfigModel(guildUserConfigDataModel, gvgConfigModel, guildConfigModel);
        }
        /// <summary>
        /// Routes a raw record through GuildUserConfigDataModelFactory first, so a null record
        /// still yields a model backed by a freshly constructed record.
        /// </summary>
        public GuildUserConfigModel Create(GuildUserConfigDataRecord guildUserConfigDataRecord)
        {
            GuildUserConfigDataModel guildUserConfigDataModel = AriesSingleton<GuildUserConfigDataModelFactory>.Instance.Create(guildUserConfigDataRecord);
            return Create(guildUserConfigDataModel);
        }
    }
}
