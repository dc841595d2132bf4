/*
 * Builds a fresh GuildGvgEventRankingModel for the given guild id. It fetches the mini tutorial
 * model and the guild config model from their repository singletons at call time. The result
 * starts on page 1 of the overall ranking with an empty list.
 */
using Alice.Model.Config;
using Alice.Model.Tutorial;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildGvgEventRankingModelFactory : AriesSingleton<GuildGvgEventRankingModelFactory>
    {
        public GuildGvgEventRankingModelFactory() { }

        public GuildGvgEventRankingModel Create(int guildDataId)
        {
            var miniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
            var guildConfigModel = AriesSingleton<ConfigRepository>.Instance.GetGuildConfigModel();
            return new GuildGvgEventRankingModel(guildDataId, guildConfigModel, miniTutorialModel);
        }
    }
}
