/*
 * Builds GuildUserModel instances, looking up each member's role master by GuildRoleMstId and
 * reading the GvG config for every member created. The array overload first goes through
 * GuildUserDataModelFactory, which marks the own user's entry, and then reuses the list overload,
 * so output order follows the input.
 */
using Alice.Model.Character;
using Alice.Model.Config;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
    public class GuildUserModelFactory : AriesSingleton<GuildUserModelFactory>
    {
        public GuildUserModel Create(GuildUserDataModel guildUserDataModel)
        {
            GuildRoleMstModel guildRoleMstModel = AriesSingleton<GuildRoleMstModelRepository>.Instance.GetByGuildRoleMstId(guildUserDataModel.GuildRoleMstId);
            GvgConfigModel gvgConfigModel = AriesSingleton<ConfigRepository>.Instance.GetGvgConfig();
            return new GuildUserModel(guildUserDataModel, guildRoleMstModel, gvgConfigModel);
        }
        public List<GuildUserModel> CreateList(List<GuildUserDataModel> guildUserDataModelList)
        {
            var result = new List<GuildUserModel>();
            foreach (var guildUserDataModel in guildUserDataModelList)
            {
                result.Add(Create(guildUserDataModel));
            }
            return result;
        }

        /// <summary>
        /// IsOwnData is decided in this data model step by comparing each entry against the own
        /// user's id.
        /// </summary>
        public List<GuildUserModel> CreateList(GuildMemberInfo[] guildMemberList)
        {
            List<GuildUserDataModel> guildUserDataModelList = AriesSingleton<GuildUserDataModelFactory>.Instance.CreateList(guildMemberList);
            return CreateList(guildUserDataModelList);
        }
    }
}
