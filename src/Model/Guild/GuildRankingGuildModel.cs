/*
 * Pairs one ranking entry with its rank position, the guild master's character and the viewer's
 * own guild, and derives two flags from them. IsOwnGuild compares guild ids between the entry and
 * the own guild. IsDissolution treats a member count of zero or less as a disbanded guild.
 */
using Alice.Model.Character;

namespace Alice.Model.Guild
{
    public class GuildRankingGuildModel
    {
        public GuildRankingGuildModel(GuildRankingGuildDataModel guildRankingGuildDataModel,
                                      CharacterModel masterCharacterModel,
                                      int ranking,
                                      GuildDataModel ownGuildDataModel)
        {
            GuildRankingGuildDataModel = guildRankingGuildDataModel;
            MasterCharacterModel = masterCharacterModel;
            Ranking = ranking;
            OwnGuildDataModel = ownGuildDataModel;
        }

        public GuildRankingGuildDataModel GuildRankingGuildDataModel { get; private set; }

        public int Ranking { get; private set; }

        public CharacterModel MasterCharacterModel { get; private set; }

        public GuildDataModel OwnGuildDataModel { get; private set; }

        /// <summary>
        /// 自分のギルドかを判定する
        /// </summary>
        public bool IsOwnGuild
        {
            // Both models must be non-null, and only GuildDataId is compared.
            get { return OwnGuildDataModel.GuildDataId == GuildRankingGuildDataModel.GuildDataId; }
        }

        /// <summary>
        /// 解散しているギルドかを判定する
        /// </summary>
        public bool IsDissolution
        {
            get { return GuildRankingGuildDataModel.MemberNum <= 0; }
        }
    }
}
