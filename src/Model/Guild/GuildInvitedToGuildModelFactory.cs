/*
 * Builds GuildInvitedToGuildModel objects from guild records. Each record is first wrapped through
 * GuildInvitedToGuildDataModelFactory, and that data model is then wrapped in the model. Records
 * are not filtered or reordered.
 */
#pragma warning disable 1591

using Alice.Data.Guild;
using Aries.Common;
using System.Collections.Generic;
using RenvaNix.Util;
using UnityEngine;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドへ招待用ギルドモデルのファクトリクラス
    /// </summary>
    public class GuildInvitedToGuildModelFactory : AriesSingleton<GuildInvitedToGuildModelFactory>
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildInvitedToGuildModelFactory()
        {
        }

        /// <summary>
        /// GuildInvitedToGuildModel を作成します
        /// </summary>
        public GuildInvitedToGuildModel Create(GuildDataRecord guildDataRecord)
        {
            var guildInvitedToGuildDataModel = AriesSingleton<GuildInvitedToGuildDataModelFactory>.Instance.Create(guildDataRecord);
            return new GuildInvitedToGuildModel(guildInvitedToGuildDataModel);
        }

        /// <summary>
        /// GuildInvitedToGuildModel を作成します
        /// </summary>
        public List<GuildInvitedToGuildModel> CreateList(GuildDataRecord[] guildDataRecordList, GuildModel applyingGuildModel)
        {
            var list = new List<GuildInvitedToGuildModel>();

            // Produces one model per record in array order, with no null check on the array. An
            // empty array gives an empty list.
            foreach (var guilddata in guildDataRecordList)
            {
                list.Add(Create(guilddata));
            }

            return list;
        }
    }
}
