/*
 * Pairs one ranking entry's data model with the guild master's character model and the viewer's
 * own guild id. It derives the ownership and dissolution flags shown in the ranking list from
 * these.
 */
using Alice.Model.Character;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドのモデル
    /// </summary>
    public class GuildGvgEventRankingGuildModel
    {
        /// <summary>
        /// ギルドデータモデル
        /// </summary>
        public GuildGvgEventRankingGuildDataModel GuildGvgEventRankingGuildDataModel { get; private set; }

        /// <summary>
        /// マスターキャラクターモデル
        /// </summary>
        public CharacterModel MasterCharacterModel { get; private set; }

        /// <summary>
        /// 個人のギルドDataId
        /// </summary>
        public int GuildDataId { get; private set; }

        /// <summary>
        /// True when the viewer's guild id equals this entry's guildDataId. A viewer id of 0
        /// matches only an entry whose id is also 0.
        /// </summary>
        public bool IsOwnGuild
        {
            get { return this.GuildDataId == this.GuildGvgEventRankingGuildDataModel.GuildDataId; }
        }

        /// <summary>
        /// A member count of zero or less marks the guild as dissolved. For example, MemberNum 0
        /// gives true and 1 gives false.
        /// </summary>
        public bool IsDissolution
        {
            get { return (this.GuildGvgEventRankingGuildDataModel.MemberNum <= 0);}
        }
        
        public GuildGvgEventRankingGuildModel(GuildGvgEventRankingGuildDataModel guildGvgEventRankingGuildDataModel, CharacterModel masterCharacterModel, int guildDataId)
        {
            this.GuildGvgEventRankingGuildDataModel = guildGvgEventRankingGuildDataModel;
            this.MasterCharacterModel = masterCharacterModel;
            this.GuildDataId = guildDataId;
        }
    }
}
