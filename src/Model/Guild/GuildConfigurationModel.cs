/*
 * Holds a GuildOwnGuildModel and refreshes its guild data or member list. Incoming records are
 * converted through the matching factories before they are handed to it.
 */
using System.Collections.Generic;
using Alice.Data.Guild;

namespace Alice.Model.Guild
{
	public class GuildConfigurationModel
	{
		public GuildConfigurationModel(GuildModel guildModel, List<GuildUserModel> guildUserList)
		{
			// guildModel must be a GuildOwnGuildModel. Otherwise as yields null and the next line
			// throws NullReferenceException.
			GuildModel = guildModel as GuildOwnGuildModel;
			GuildModel.SetGuildUserModelList(guildUserList);
		}

		public GuildOwnGuildModel GuildModel { get; private set; }

		public void UpdateGuildModel(GuildDataRecord guildDataRecord)
		{
			GuildDataModel guildDataModel = GuildDataModelFactory.Instance.Create(guildDataRecord);
			GuildModel.SetGuildDataModel(guildDataModel);
		}

		public void UpdateGuildMemberList(GuildMemberInfo[] guildMemberList)
		{
			List<GuildUserModel> guildUserModelList = GuildUserModelFactory.Instance.CreateList(guildMemberList);
			GuildModel.SetGuildUserModelList(guildUserModelList);
		}
	}
}
