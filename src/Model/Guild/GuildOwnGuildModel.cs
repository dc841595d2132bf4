/*
 * Model for the user's own guild, combining the shared guild data with own-membership data and the
 * user's guild config. It counts as own only while the guild data exists, grants authority to the
 * master and sub-master roles, and reports HasJoinedToday from the join date. Setting the member
 * list also rebuilds the own data so its role id follows the member entry flagged as the user's
 * own.
 */
using System.Linq;
using System.Collections.Generic;
using Alice.Data.Guild;
using Alice.Model.Config;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.Guild
{
    /// <summary>
    /// 自分のギルドモデル
    /// </summary>
    public class GuildOwnGuildModel : GuildModel
    {
        public GuildOwnGuildModel(GuildDataModel guildDataModel, 
                                 GuildOwnDataModel guildOwnDataModel,
                                 GuildUserConfigModel guildUserConfigModel,
                                 GuildTitleMstModel guildTitleMstModel,
                                 List<GuildRoleMstModel> guildRoleMstList,
                                 GuildConfigModel guildConfigModel, GvgConfigModel gvgConfigModel)
            : base(guildDataModel, guildTitleMstModel, guildRoleMstList, guildConfigModel, gvgConfigModel)
        {
            // A missing guild means the user belongs to none, so IsOwnGuild and therefore
            // IsAffiliation are false.
            IsOwnGuild = guildDataModel.Exists;
            IsApplying = false;
            GuildOwnDataModel = guildOwnDataModel;
            GuildUserConfigModel = guildUserConfigModel;
        }

        public override bool IsOwnGuild { get; protected set; }

        public override bool IsApplying { get; protected set; }

        public GuildOwnDataModel GuildOwnDataModel { get; private set; }

        public GuildUserConfigModel GuildUserConfigModel { get; private set; }

        public override bool HaveAuthority
        {
            get
            {
                switch (GuildOwnDataModel.GuildRoleMstId)
                {
                case (int)GuildRoleType.Master:
                case (int)GuildRoleType.SubMaster:
                    return true;
                default:
                    return false;
                }
            }
        }

        public override void SetGuildUserModelList(List<GuildUserModel> guildUserModelList)
        {
            GuildUserModel ownModel
                = guildUserModelList.Where(model => model.GuildUserDataModel.IsOwnData).FirstOrDefault();

            // Without the user's own entry the whole new list is dropped, keeping the previous
            // members and role.
            if (ownModel == null)
            {
                return; // 存在しなくなるときがある、次の更新時に正しいものが更新される
            }

            this.guildUserModelList = guildUserModelList;
            // The new record copies joinTime from the current own data, so the join time is kept
            // across this rebuild.
            var guildOwndataRecord = new GuildOwnDataRecord();
            guildOwndataRecord.joinTime = GuildOwnDataModel.JoinTime;
            guildOwndataRecord.isOwnGuild = GuildOwnDataModel.IsOwnGuild;
            guildOwndataRecord.isJoinRequest = GuildOwnDataModel.IsApplying;
            guildOwndataRecord.isInvitationRequest = GuildOwnDataModel.IsInvitationRequest;
            // Only the role id comes from the member list; the other fields are carried over from
            // the current own data.
            guildOwndataRecord.guildRoleMstId = ownModel.GuildUserDataModel.GuildRoleMstId;
            GuildOwnDataModel = GuildOwnDataModelFactory.Instance.Create(guildOwndataRecord);
        }

        public override bool HasJoinedToday
        {
            get
            {
                return IsOwnGuild && DateUtil.IsToday(GuildOwnDataModel.JoinTime);
            }
        }
    }
}
