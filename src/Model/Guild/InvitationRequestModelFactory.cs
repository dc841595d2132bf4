/*
 * Creates an InvitationRequestModel from the given list and attaches the guild config read from
 * ConfigRepository at creation time.
 */
using Alice.Model.Config;
using Alice.Data.Guild;
using Alice.Net.Http.Guild;
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class InvitationRequestModelFactory : AriesSingleton<InvitationRequestModelFactory>
	{
		public InvitationRequestModel Create(List<GuildInvitedToGuildModel> guildInvitedToGuildList)
		{
			var guildConfigModel = AriesSingleton<ConfigRepository>.Instance.GetGuildConfigModel();
			return new InvitationRequestModel(guildInvitedToGuildList, guildConfigModel);
		}
	}
}
