/*
 * Wraps a guild gacha master record in a GuildGachaMstModel and stores the record reference as
 * given.
 */
using Aries.Common;
using Alice.Data.Mst;
using RenvaNix.Core.Local;

namespace Alice.Model.GuildBoxGacha
{
	public class GuildGachaMstModelFactory :AriesSingleton<GuildGachaMstModelFactory> 
    {
		public GuildGachaMstModel Create(GuildGachaMstRecord guildGachaMstRecord)
        {
            return new GuildGachaMstModel(guildGachaMstRecord);
        }
    }
}
