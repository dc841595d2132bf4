/*
 * Model for a guild other than the user's: IsOwnGuild is always false, so IsAffiliation is false
 * and both countdowns take their non-affiliated branches, while IsApplying comes from the caller.
 */
using System.Collections.Generic;
using Alice.Model.Config;

namespace Alice.Model.Guild
{
    /// <summary>
    /// 他のギルドモデル
    /// GuildUserConfigModel, GuildOwnDataModel, GuildUserModelList を必要としない
    /// </summary>
    public class GuildOtherGuildModel : GuildModel
    {
        public GuildOtherGuildModel(GuildDataModel guildDataModel, GuildTitleMstModel guildTitleMstModel,
                                    List<GuildRoleMstModel> guildRoleMstList, GuildConfigModel guildConfigModel,
                                    GvgConfigModel gvgConfigModel, bool isApplying)
            : base(guildDataModel, guildTitleMstModel, guildRoleMstList, guildConfigModel, gvgConfigModel)
        {
            IsOwnGuild = false;
            IsApplying = isApplying;
        }

        public override bool IsOwnGuild { get; protected set; }

        public override bool IsApplying { get; protected set; }
    }
}
