/*
 * Assembles a GuildRankingGuildModel from a raw ranking record. The record is wrapped first. Its
 * master user id and character master id then drive a CharacterModelRepository lookup, and the
 * result is bundled with the given rank and own guild.
 */
using Alice.Data.Ranking;
using Alice.Model.Character;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildRankingGuildModelFactory : AriesSingleton<GuildRankingGuildModelFactory>
    {
        public GuildRankingGuildModel Create(GuildRankingDataRecord guildRankingDataRecord,
                                             int ranking,
                                             GuildDataModel ownGuildDataModel)
        {
            var guildRankingGuildDataModel = GuildRankingGuildDataModelFactory.Instance.Create(guildRankingDataRecord);

            // The data model must exist before this call because both lookup keys come from it;
            // the third argument is always passed as 0.
            var masterCharacterModel = CharacterModelRepository.Instance.GetByCharacterMstId(guildRankingGuildDataModel.GuildMasterUserId,
                                                                                             guildRankingGuildDataModel.GuildMasterCharacterMstId,
                                                                                             0);

            return new GuildRankingGuildModel(guildRankingGuildDataModel, masterCharacterModel, ranking, ownGuildDataModel);
        }
    }
}
