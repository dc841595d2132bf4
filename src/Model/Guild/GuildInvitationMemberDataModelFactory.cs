/*
 * Singleton factory that builds a GuildInvitationMemberDataModel from one GuildInvitationList
 * entry. All defaulting, such as the missing config record and the empty guild name, happens in
 * the model's constructor, which may change the entry passed in.
 */
#pragma warning disable 1591

using Alice.Data.Guild;
using Alice.Net.Http.Guild;
using Aries.Common;

namespace Alice.Model.Guild
{
    /// <summary>
    /// 招待メンバー用ユーザーモデルのファクトリクラス
    /// </summary>
    public class GuildInvitationMemberDataModelFactory : AriesSingleton<GuildInvitationMemberDataModelFactory>
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildInvitationMemberDataModelFactory()
        {
        }


        /// <summary>
        /// GuildInvitationMemberDataModel を作成します
        /// </summary>
        public GuildInvitationMemberDataModel Create(GuildInvitationList guildInvitationList)
        {
            return new GuildInvitationMemberDataModel(guildInvitationList);
        }
    }
}
