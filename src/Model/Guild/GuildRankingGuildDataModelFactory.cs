/*
 * Wraps a ranking record in a GuildRankingGuildDataModel; GuildRankingGuildModelFactory reaches
 * this through Instance.
 */
using Alice.Data.Ranking;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildRankingGuildDataModelFactory : AriesSingleton<GuildRankingGuildDataModelFactory>
	{
		public GuildRankingGuildDataModel Create(GuildRankingDataRecord guildRankingDataRecord)
		{
			return new GuildRankingGuildDataModel(guildRankingDataRecord);
		}
	}
}
