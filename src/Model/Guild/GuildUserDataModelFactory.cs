/*
 * Turns member info arrays into GuildUserDataModel lists and flags the entry that belongs to the
 * own user returned by UserModelRepository.
 */
using System.Collections.Generic;
using Alice.Data.Guild;
using Alice.Model.User;
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GuildUserDataModelFactory : AriesSingleton<GuildUserDataModelFactory>
    {
        public GuildUserDataModel Create(GuildMemberInfo guildMemberInfo, bool isOwnData)
        {
            return new GuildUserDataModel(guildMemberInfo, isOwnData);
        }
        public List<GuildUserDataModel> CreateList(GuildMemberInfo[] guildMemberInfoList)
        {
            // The own user is fetched once, before the loop. Each entry is then compared by
            // userId, and an empty array yields an empty list.
            var userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();

            var result = new List<GuildUserDataModel>();

            foreach (var guildMemberInfo in guildMemberInfoList)
            {
                var isOwnData = userModel.UserId == guildMemberInfo.userData.userId;
                result.Add(Create(guildMemberInfo, isOwnData));
            }
            return result;
        }
    }
}
