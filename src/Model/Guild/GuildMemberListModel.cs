/*
 * Holds a guild model and fills its member list from server member info. Each update converts the
 * array through GuildUserModelFactory.CreateList and hands the result to
 * GuildModel.SetGuildUserModelList. The member data therefore lives on the shared guild model, not
 * on this object.
 */
using System.Collections.Generic;
using UnityEngine;
using Alice.Core;
using Alice.Data.Guild;
using Alice.Net.Http;
using Aries.Common;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドメンバー一覧モデル
    /// </summary>
    public class GuildMemberListModel
    {
        public GuildModel GuildModel { get; private set; }

        public GuildMemberListModel(GuildModel guildModel, GuildMemberInfo[] guildMemberList)
        {
            this.GuildModel = guildModel;
            // Runs the same update used for later refreshes, so the guild model has its members as
            // soon as this object exists.
            UpdateGuildMemberList(guildMemberList);
        }

        /// <summary>
        /// ギルドメンバー情報を更新
        /// </summary>
        public void UpdateGuildMemberList(GuildMemberInfo[] guildMemberList)
        {
            List<GuildUserModel> guildUserModelList = AriesSingleton<GuildUserModelFactory>.Instance.CreateList(guildMemberList);
            this.GuildModel.SetGuildUserModelList(guildUserModelList);
        }
    }
}
