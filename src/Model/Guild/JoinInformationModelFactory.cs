/*
 * Creates a JoinInformationModel from the caller's guild and lists and reads the guild config from
 * ConfigRepository. The lists are passed by reference, so later updates on the model change them.
 */
using Alice.Model.Config;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
	public class JoinInformationModelFactory:AriesSingleton<JoinInformationModelFactory>
    {
        public JoinInformationModel Create(GuildModel guildModel, List<GuildJoinRequestModel> guildJoinRequestModelList, List<GuildInvitationMemberModel> invitationInMemberDataModelList)
        {
			var guildConfigModel = AriesSingleton<ConfigRepository>.Instance.GetGuildConfigModel();
            return new JoinInformationModel(guildModel, guildJoinRequestModelList, invitationInMemberDataModelList, guildConfigModel);
        }
    }
}
