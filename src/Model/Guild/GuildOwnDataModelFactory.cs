/*
 * Wraps a record in a GuildOwnDataModel; GuildOwnGuildModel uses it to rebuild its own data when
 * members are set.
 */
using Alice.Data.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildOwnDataModelFactory : AriesSingleton<GuildOwnDataModelFactory>
    {
        public GuildOwnDataModelFactory()
        {
        }

        public GuildOwnDataModel Create(GuildOwnDataRecord guildOwnDataRecord)
        {
            return new GuildOwnDataModel(guildOwnDataRecord);
        }
    }
}
