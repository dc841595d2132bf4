/*
 * Singleton factory that pairs an invitation candidate's data model with the guild config model.
 * The config is fetched from ConfigRepository on each Create call, so text lookups use whatever
 * config is current at that time.
 */
using Aries.Common;
using Alice.Model.Config;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルド招待メンバーモードギルドモデルのファクトリクラス
    /// </summary>
    public class GuildInvitationMemberModelFactory : AriesSingleton<GuildInvitationMemberModelFactory>
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildInvitationMemberModelFactory()
        {
        }

        /// <summary>
        /// GuildInvitationMemberModel を作成します
        /// </summary>
        public GuildInvitationMemberModel Create(GuildInvitationMemberDataModel guildInvitationMemberDataModel)
        {
            GuildConfigModel guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();
            return new GuildInvitationMemberModel(guildInvitationMemberDataModel, guildConfigModel);
        }
    }
}
