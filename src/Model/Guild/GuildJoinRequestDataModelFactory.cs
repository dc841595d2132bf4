/*
 * Singleton factory that builds a GuildJoinRequestDataModel from one GuildJoinRequestData entry.
 * Unlike the invitation member model, it substitutes no default for a missing config record or an
 * empty guild name.
 */
#pragma warning disable 1591

using Alice.Data.Guild;
using Alice.Net.Http.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルド参加リクエスト用ユーザーモデルのファクトリクラス
    /// </summary>
    public class GuildJoinRequestDataModelFactory : AriesSingleton<GuildJoinRequestDataModelFactory>
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildJoinRequestDataModelFactory()
        {
        }

        /// <summary>
        /// GuildJoinRequestDataModel を作成します
        /// </summary>
        public GuildJoinRequestDataModel Create(GuildJoinRequestData guildJoinRequestData)
        {
            return new GuildJoinRequestDataModel(guildJoinRequestData);
        }
    }
}
