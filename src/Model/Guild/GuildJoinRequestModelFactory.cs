/*
 * Singleton factory that pairs a join request's data model with the guild config model. The config
 * is fetched from ConfigRepository on each Create call.
 */
using Aries.Common;
using Alice.Model.Config;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルド参加リクエストモードギルドモデルのファクトリクラス
    /// </summary>
    public class GuildJoinRequestModelFactory : AriesSingleton<GuildJoinRequestModelFactory>
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildJoinRequestModelFactory()
        {
        }

        /// <summary>
        /// GuildJoinRequestModel を作成します
        /// </summary>
        public GuildJoinRequestModel Create(GuildJoinRequestDataModel guildJoinRequestDataModel)
        {
            GuildConfigModel guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();
            return new GuildJoinRequestModel(guildJoinRequestDataModel, guildConfigModel);
        }
    }
}
