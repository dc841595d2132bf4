/*
 * Wraps the data model of one guild that invited the user and looks up that guild master's
 * character from the character repository when asked.
 */
#pragma warning disable 1591

using Alice.Data.Guild;
using Alice.Model.Character;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドへ招待用ギルドモデル
    /// </summary>
    public class GuildInvitedToGuildModel
    {

        /// <summary>
        /// 招待ギルド用モデル
        /// </summary>
        public GuildInvitedToGuildDataModel GuildInvitedToGuildDataModel { get; private set; }

        /// <summary>
        /// マスターキャラクターモデル
        /// </summary>
        public CharacterModel GetMasterCharacterModel()
        {
            // The lookup runs on each call using only the master's character master id. The
            // ranking factory, by contrast, also passes the master's user id.
            return AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(GuildInvitedToGuildDataModel.MasterCharacterMstId);
        }

        public GuildInvitedToGuildModel(GuildInvitedToGuildDataModel guildInvitedToGuildDataModel)
        {
            this.GuildInvitedToGuildDataModel = guildInvitedToGuildDataModel;
        }
    }
}
