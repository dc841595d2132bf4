/*
 * Creates a NotAffiliationGuildModel from the own user, the recommended guild list and the
 * applying guild, adding the guild config from ConfigRepository. The recommended list is stored as
 * passed.
 */
using Alice.Data.Guild;
using Alice.Data.Item;
using Alice.Model.Config;
using Alice.Model.User;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
	public class NotAffiliationGuildModelFactory : AriesSingleton<NotAffiliationGuildModelFactory>
	{
		public NotAffiliationGuildModel Create(UserModel ownUserModel,List<GuildModel> recommendGuildModelList,GuildModel applyingGuildModel)
		{
			var guildConfigModel = AriesSingleton<ConfigRepository>.Instance.GetGuildConfigModel();
			return new NotAffiliationGuildModel(ownUserModel, recommendGuildModelList,applyingGuildModel, guildConfigModel);
		}
	}
}
