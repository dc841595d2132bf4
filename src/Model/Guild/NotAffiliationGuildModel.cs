/*
 * Holds the state shown to a user who belongs to no guild: recommended guilds, the guild they
 * applied to, and their own user model. A private index selects which recommendation is on display
 * and wraps around through the list. Join-request updates keep each recommended guild's applying
 * flag in step with ApplyingGuildModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Guild;
using Alice.Model.User;
using Alice.Model.Config;

namespace Alice.Model.Guild
{
	public class NotAffiliationGuildModel
	{
		public NotAffiliationGuildModel(UserModel ownUserModel, List<GuildModel> recommendGuildModelList, GuildModel applyingGuildModel, GuildConfigModel guildConfigModel)
		{
			OwnUserModel = ownUserModel;
			RecommendGuildModelList = recommendGuildModelList;
			ApplyingGuildModel = applyingGuildModel;
			GuildConfigModel = guildConfigModel;
		}
		public List<GuildModel> RecommendGuildModelList { get; private set; }
		public GuildModel ApplyingGuildModel { get; private set; }//リクエスト中のギルド
		public UserModel OwnUserModel { get; private set; }
		public GuildConfigModel GuildConfigModel { get; private set; }

		/// <summary>
		/// リクエスト中のギルドがあるか
		/// </summary>
		public bool ExistsApplyingGuild { get { return ApplyingGuildModel != null && ApplyingGuildModel.Exists; } }

		/// <summary>
		/// Starts at 0 and is changed only by NextRecommendGuil, which resets it to 0 once it
		/// reaches the list count.
		/// </summary>
		int showRecommendGuildIndex;

        public GuildModel GetDisplayRecommendGuildModel()
        {
            GuildModel guild = null;
            // An empty list returns null instead of indexing into it.
            if (RecommendGuildModelList.Count > 0)
            {
                guild = RecommendGuildModelList[showRecommendGuildIndex];
            }
            return guild;
        }

		public void UpdateRecommendGuildListWhenJoinRequest(int guildDataId)
		{

			RecommendGuildModelList.ForEach(model =>
			{
				// Only the matching guild is marked as applying, and every other one is cleared.
				// If no recommended guild matches, ApplyingGuildModel becomes null.
				var isApplyingTarget = model.GuildDataModel.GuildDataId == guildDataId;
				model.SetApplying(isApplyingTarget);
			});
			ApplyingGuildModel = RecommendGuildModelList.Where(model => model.GuildDataModel.GuildDataId == guildDataId).FirstOrDefault();
		}
		public void UpdateRecommendGuildListWhenJoinRequestCancel()
		{
			RecommendGuildModelList.ForEach(model => model.SetApplying(false));
			ApplyingGuildModel = null;
		}

		public void NextRecommendGuil()
		{
            showRecommendGuildIndex++;
            // Wraps around: with 3 guilds, index 2 advances to 3 and resets to 0. With an empty
            // list, the index also resets to 0.
            if (RecommendGuildModelList.Count <= showRecommendGuildIndex)
            {
                showRecommendGuildIndex = 0;
            }
		}


		public bool IsApplyingByGuildDataId(int guildDataId)
		{
			if (ApplyingGuildModel == null)
			{
				return false;
			}
			return ApplyingGuildModel.GuildDataModel.GuildDataId == guildDataId;
		}
		public void SetOwnUserModel(UserModel userModel) { OwnUserModel = userModel; }

        public GuildUserConfigModel GuildUserConfigModel { get {
                // Reads the own user's config from the local database on every access, so
                // OwnUserModel must be set first.
                var dataModel = Aries.Common.AriesSingleton<GuildUserConfigDataModelRepository>.Instance.GetByUserId(OwnUserModel.UserId);
                return Aries.Common.AriesSingleton<GuildUserConfigModelFactory>.Instance.Create(dataModel);
            } }
	}
}
