/*
 * Turns guild title data into GuildTitleModel objects and marks as set the one whose master id
 * equals the current id. Record-based creation builds the data model, then looks up its master
 * model by that id. Model-based creation reuses both inner models and only re-evaluates IsSet,
 * which refreshes a list after the current title changes. Both list methods keep the input order.
 */
using Alice.Data.Guild;
using Aries.Common;
using System.Collections.Generic;

namespace Alice.Model.Guild
{
	public class GuildTitleModelFactory : AriesSingleton<GuildTitleModelFactory>
	{
		public GuildTitleModel Create(
			int currentGuildTitleMstId,
			GuildTitleDataRecord guildTitleDataRecord)
		{
			var guildTitleDataModel = GuildTitleDataModelFactory.Instance.Create(guildTitleDataRecord);

			var guildTitleMstModel = GuildTitleMstModelRepository.Instance.GetByGuildTitleMstId(guildTitleDataModel.GuildTitleMstId);

			var isSet = guildTitleDataModel.GuildTitleMstId == currentGuildTitleMstId;

			return new GuildTitleModel(isSet, guildTitleDataModel, guildTitleMstModel);
		}

		public GuildTitleModel Create(
			int currentGuildTitleMstId,
			GuildTitleModel guildTitleModel)
		{
			// With a current id of 12, models for master ids 5 and 12 come out with IsSet false
			// and true; this overload compares the master model's id rather than the data
			// record's.
			var isSet = guildTitleModel.GuildTitleMstModel.GuildTitleMstId == currentGuildTitleMstId;

			return new GuildTitleModel(isSet, guildTitleModel.GuildTitleDataModel, guildTitleModel.GuildTitleMstModel);
		}


		public List<GuildTitleModel> CreateList(
			int currentGuildTitleMstId,
			GuildTitleDataRecord[] guildTitleDataList)
		{
			var list = new List<GuildTitleModel>();

			foreach (var guildTitleData in guildTitleDataList)
			{
				list.Add(Create(currentGuildTitleMstId, guildTitleData));
			}

			return list;
		}

		public List<GuildTitleModel> CreateList(
			int currentGuildTitleMstId,
			List<GuildTitleModel> guildTitleModelList)
		{
			var list = new List<GuildTitleModel>();

			foreach (var guildTitle in guildTitleModelList)
			{
				list.Add(Create(currentGuildTitleMstId, guildTitle));
			}

			return list;
		}

	}
}
