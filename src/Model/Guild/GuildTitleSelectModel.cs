/*
 * Holds a guild and its title models for the title selection screen, and looks up a title by
 * master id.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.Guild
{
	public class GuildTitleSelectModel
	{
		public GuildModel GuildModel;

		public List<GuildTitleModel> GuildTitleModelList;

		public GuildTitleSelectModel(GuildModel guildModel, List<GuildTitleModel> guildTitleModelList)
		{
			this.GuildModel = guildModel;

			this.GuildTitleModelList = guildTitleModelList;
		}

		/// <summary>
		/// ギルドタイトルリストの存在を判定する
		/// </summary>
		/// <value><c>true</c> if exists guild title model list; otherwise, <c>false</c>.</value>
		public bool ExistsGuildTitleModelList
		{
			get { return GuildTitleModelList.Count > 0; }

		}

		public GuildTitleModel GetGuildTitleModelByGuildTitleMstId(int guildTitleMstId)
		{
			// Returns the first model with that master id, or null when none matches or the list
			// is empty.
			return GuildTitleModelList.FirstOrDefault(model =>
				model.GuildTitleMstModel.GuildTitleMstId == guildTitleMstId);
		}

	}
}
