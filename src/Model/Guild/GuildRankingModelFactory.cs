/*
 * Builds a GuildRankingModel for the given own guild, reading the mini tutorial model and the
 * guild config from their repositories at creation; the config supplies the starting rank.
 */
using Alice.Model.Config;
using Alice.Model.Tutorial;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildRankingModelFactory : AriesSingleton<GuildRankingModelFactory>
    {
        public GuildRankingModel Create(GuildDataModel ownGuildDataModel)
        {
            var miniTutorialModel = UserMiniTutorialDataModelRepository.Instance.GetMiniTutorialModel();

            var guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();

            return new GuildRankingModel(ownGuildDataModel, guildConfigModel, miniTutorialModel);
        }
    }
}
