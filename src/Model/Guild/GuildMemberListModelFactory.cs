/*
 * Singleton factory that creates a GuildMemberListModel. Creating it pushes the given member array
 * into the guild model's member list at once, so Create also changes the guildModel passed in.
 */
using Alice.Core;
using Alice.Data.Guild;
using Alice.Net.Http;
using Aries.Common;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドメンバー一覧モデル
    /// </summary>
    public class GuildMemberListModelFactory : AriesSingleton<GuildMemberListModelFactory>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildMemberListModelFactory()
        {

        }




        /// <summary>
        /// GuildMemberListModel を作成します
        /// </summary>
        public GuildMemberListModel Create(GuildModel guildModel, GuildMemberInfo[] guildMemberList)
        {

            return new GuildMemberListModel(guildModel, guildMemberList);


        }

    }
}
