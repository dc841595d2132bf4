/*
 * Builds guild models from guild data, each time attaching the title master for the guild's
 * current title, all role masters and the guild and Gvg configs from the repositories. The
 * overload picks the class: a plain GuildModel, GuildOwnGuildModel for the user's own guild state,
 * or GuildOtherGuildModel for another guild. The record-based overload substitutes empty records
 * for missing ones and converts them before delegating to the own-guild overload.
 */
using System.Collections.Generic;
using Alice.Data.Guild;
using Alice.Model.Config;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildModelFactory : AriesSingleton<GuildModelFactory>
    {
        public GuildModelFactory()
        {
        }

        /// <summary>
        /// 所属状態にかかわらぬ Guild モデル
        /// 参照する用途は他のギルドか所属なしギルド状態のみ
        /// </summary>
        public GuildModel Create(GuildDataModel guildDataModel)
        {
            // The plain model keeps IsOwnGuild true, so an existing guild built here counts as
            // affiliated even without own data or members.
            GuildTitleMstModel mst = GuildTitleMstModelRepository.Instance.GetByGuildTitleMstId(guildDataModel.CurrentGuildTitleMstId);
            List<GuildRoleMstModel> guildRoleMstList = GuildRoleMstModelRepository.Instance.GetAll();
            GuildConfigModel guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();
            GvgConfigModel gvgConfigModel = ConfigRepository.Instance.GetGvgConfig();
            return new GuildModel(guildDataModel, mst, guildRoleMstList, guildConfigModel, gvgConfigModel);
        }

        /// <summary>
        /// 所属状態がある Guild モデル
        /// ギルド管理内部、もしくは所属ギルド状態を参照する用途
        /// </summary>
        public GuildModel Create(GuildDataModel guildDataModel, GuildOwnDataModel guildOwnDataModel,
                                 GuildUserConfigModel guildUserConfigModel)
        {
            // Membership, role and join time come from guildOwnDataModel, while the user config is
            // only stored on the model.
            GuildTitleMstModel mst = GuildTitleMstModelRepository.Instance.GetByGuildTitleMstId(guildDataModel.CurrentGuildTitleMstId);
            List<GuildRoleMstModel> guildRoleMstList = GuildRoleMstModelRepository.Instance.GetAll();
            GuildConfigModel guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();
            GvgConfigModel gvgConfigModel = ConfigRepository.Instance.GetGvgConfig();
            return new GuildOwnGuildModel(guildDataModel, guildOwnDataModel, guildUserConfigModel, mst, guildRoleMstList, guildConfigModel, gvgConfigModel);
        }

        public GuildModel Create(GuildDataRecord guildDataRecord, GuildOwnDataRecord guildOwnDataRecord, GuildUserConfigDataRecord guildUserConfigDataRecord)
        {
            // Null records, as when a local table has no row, are replaced by newly constructed
            // ones so the model factories always receive a record.
            guildDataRecord = (guildDataRecord == null) ? new GuildDataRecord() : guildDataRecord;
            guildOwnDataRecord = (guildOwnDataRecord == null) ? new GuildOwnDataRecord() : guildOwnDataRecord;
            guildUserConfigDataRecord = (guildUserConfigDataRecord == null) ? new GuildUserConfigDataRecord() : guildUserConfigDataRecord;

            GuildDataModel guildDataModel = GuildDataModelFactory.Instance.Create(guildDataRecord);
            GuildOwnDataModel guildOwnDataModel = GuildOwnDataModelFactory.Instance.Create(guildOwnDataRecord);
            GuildUserConfigModel guildUserConfigModel = GuildUserConfigModelFactory.Instance.Create(guildUserConfigDataRecord);
            return Create(guildDataModel, guildOwnDataModel, guildUserConfigModel);
        }

        /// <summary>
        /// 他のギルド
        /// </summary>
        public GuildModel Create(GuildDataModel guildDataModel, bool isApplying)
        {
            GuildTitleMstModel mst = GuildTitleMstModelRepository.Instance.GetByGuildTitleMstId(guildDataModel.CurrentGuildTitleMstId);
            List<GuildRoleMstModel> guildRoleMstList = GuildRoleMstModelRepository.Instance.GetAll();
            GuildConfigModel guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();
            GvgConfigModel gvgConfigModel = ConfigRepository.Instance.GetGvgConfig();
            // The caller supplies the applying flag, and the resulting model never counts as own.
            return new GuildOtherGuildModel(guildDataModel, mst, guildRoleMstList, guildConfigModel, gvgConfigModel, isApplying);
        }
    }
}
