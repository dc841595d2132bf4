/*
 * Keeps the guild search screen's two lists, the recommended guilds given at construction and the
 * latest search results, and tracks the guild the user has applied to. ViewType picks which list
 * GuildModelList returns. The join and cancel methods keep each model's applying flag and
 * ApplyingGuildModel in step across both lists. Search results take their flag from
 * ApplyingGuildModel when they are built, so the applying state must be current before
 * SetSearchResultGuildModelList runs.
 */
using System.Collections.Generic;
using Alice.Data.Guild;

namespace Alice.Model.Guild
{
	public class GuildSearchModel
	{
		public GuildSearchModel(List<GuildModel> recommendGuildModelList, GuildModel applyingGuildModel)
		{
			this.recommendGuildModelList = recommendGuildModelList;

			this.searchedGuildModelList = new List<GuildModel>();

			ApplyingGuildModel = applyingGuildModel;
		}

		public GuildSearchViewType ViewType { get; private set; }

		public GuildModel ApplyingGuildModel { get; private set; }

		public List<GuildModel> GuildModelList
		{
			get
			{
				switch(ViewType)
				{
					case GuildSearchViewType.Reccomend:
						return recommendGuildModelList;
					case GuildSearchViewType.Search:
						return searchedGuildModelList;
					// Any view type other than Search falls back to the recommended list.
					default:
						return recommendGuildModelList;
				}

			}

		}

		public bool ExistsApplyingGuild
		{
			get
			{
				return ApplyingGuildModel != null && ApplyingGuildModel.Exists;
			}


		}

		private List<GuildModel> recommendGuildModelList;

		private List<GuildModel> searchedGuildModelList;


		public void SetViewType(GuildSearchViewType viewType)
		{
			ViewType = viewType;
		}

		/// <summary>
		/// リクエスト後にGuildListを再作成
		/// </summary>
		/// <param name="guildDataId">Guild data identifier.</param>
		public void UpdateGuildListWhenJoinRequest(int guildDataId)
		{
			// In both lists, a model is marked applying when its id matches and cleared otherwise.
			// When a guild appears in both lists, the search-list match is stored last and becomes
			// ApplyingGuildModel. When nothing matches, ApplyingGuildModel keeps its previous
			// value.
			recommendGuildModelList.ForEach((model) =>
				{
					var isApplying = model.GuildDataModel.GuildDataId == guildDataId;

					model.SetApplying(isApplying);

					if(isApplying)
					{
						ApplyingGuildModel = model;
					}
				});

			searchedGuildModelList.ForEach((model) =>
				{
					var isApplying = model.GuildDataModel.GuildDataId == guildDataId;

					model.SetApplying(isApplying);

					if(isApplying)
					{
						ApplyingGuildModel = model;
					}
				});
		}

		/// <summary>
		/// 加入申請のキャンセル後にギルド一覧を再作成
		/// </summary>
		public void UpdateGuildListWhenJoinRequestCancel()
		{
			recommendGuildModelList.ForEach((model) =>
				{
					model.SetApplying(false);
				});

			searchedGuildModelList.ForEach((model) =>
				{
					model.SetApplying(false);
				});

			ApplyingGuildModel = null;
		}

		public bool IsApplyingByGuildDataId(int guildDataId)
		{
			if(ApplyingGuildModel == null)
			{
				return false;
			}

			return ApplyingGuildModel.GuildDataModel.GuildDataId == guildDataId;
		}

		public void SetSearchResultGuildModelList(GuildDataRecord[] guildDataRecordList)
		{
			searchedGuildModelList.Clear();

			foreach(var guildDataRecord in guildDataRecordList)
			{
				var guildDataModel = GuildDataModelFactory.Instance.Create(guildDataRecord);

				// Each result's flag is set by comparing its id with ApplyingGuildModel, so no
				// applying guild means every result is built as not applying.
				var isApplying = IsApplyingByGuildDataId(guildDataModel.GuildDataId);

				searchedGuildModelList.Add(GuildModelFactory.Instance.Create(guildDataModel, isApplying));
			}
		}

		public List<GuildModel> GetApplyingGuildModelList()
		{
			var guildModelList = new List<GuildModel>();

			// The result is empty, or holds just ApplyingGuildModel when that is non-null and its
			// Exists flag is set.
			if(ExistsApplyingGuild)
			{
				guildModelList.Add(ApplyingGuildModel);
			}

			return guildModelList;
		}

		public GuildConditionsSearchModel GetConditions()
		{
			// searchModel 作成
			var guildConditionsSearchDataModel = GuildConditionSearchDataRepository.Instance.Get();

			return GuildConditionsSearchModelFactory.Instance.Create(guildConditionsSearchDataModel);
		}

		public void SetConditions(int gvgTimeType, int styleType, int gvgJoinType, int actionType)
		{
			GuildConditionSearchDataRepository.Instance.Update(gvgTimeType, styleType, gvgJoinType, actionType);
		}

	}
}
