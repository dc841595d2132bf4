/*
 * Builds a GuildUserConfigDataModel from a record; null is accepted because the model substitutes
 * a fresh record.
 */
using Aries.Common;
using Alice.Data.Guild;

namespace Alice.Model.Guild
{
    public class GuildUserConfigDataModelFactory : AriesSingleton<GuildUserConfigDataModelFactory>
    {
        public GuildUserConfigDataModel Create(GuildUserConfigDataRecord guildUserConfigDataRecord)
        {
            return new GuildUserConfigDataModel(guildUserConfigDataRecord);
        }
    }
}
