/*
 * Singleton factory that wraps the guild records of guilds that sent the user an invitation in
 * GuildInvitedToGuildDataModel objects, one at a time or as a list. The records are passed through
 * as they are, with no defaults substituted.
 */
#pragma warning disable 1591

using Alice.Data.Guild;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドへ招待用ギルドモデルのファクトリクラス
    /// </summary>
    public class GuildInvitedToGuildDataModelFactory : AriesSingleton<GuildInvitedToGuildDataModelFactory>
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildInvitedToGuildDataModelFactory()
        {
        }
        /// <summary>
        /// GuildInvitedToGuildDataModel を作成します
        /// </summary>
        public GuildInvitedToGuildDataModel Create(GuildDataRecord guildDataRecord)
        {
            return new GuildInvitedToGuildDataModel(guildDataRecord);
        }

        /// <summary>
        /// GuildInvitedToGuildDataModel を作成します
        /// </summary>
        public List<GuildInvitedToGuildDataModel> CreateList(GuildDataRecord[] guildDataRecordList)
        {
            var list = new List<GuildInvitedToGuildDataModel>();

            // Each array element is wrapped in array order, so an empty array gives an empty list.
            // Unlike the ranking factory, the array is not checked for null or emptiness first.
            foreach (var guilddata in guildDataRecordList)
            {
                // Null elements reach the model unchanged.
                list.Add(Create(guilddata));
            }

            return list;
        }
    }
}
