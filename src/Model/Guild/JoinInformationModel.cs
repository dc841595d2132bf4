/*
 * Keeps a guild's join-related lists in memory: incoming join requests, members found by an
 * invitation search, and members already invited, along with the guild config. The Update methods
 * rebuild a list from server data by clearing it and passing each entry through a data-model
 * factory and then a model factory. Invitation moves a user from the search results into the
 * invited list. Search conditions are written by SetConditions and read back from the repository
 * on each access.
 */
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.Net.Http.Guild;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.Guild
{
    public class JoinInformationModel
    {

        public JoinInformationModel(GuildModel guildModel, List<GuildJoinRequestModel> guildJoinRequestModelList, List<GuildInvitationMemberModel> invitationInMemberDataModelList, GuildConfigModel guildConfigModel)
        {
            GuildModel = guildModel;
            GuildJoinRequestModelList = guildJoinRequestModelList;
            // Search results start empty and are filled only by
            // UpdateSearchResultMemberDataModelList. The other two lists are the caller's own list
            // objects and are changed in place.
            SearchResultMemberDataModelList = new List<GuildInvitationMemberModel>();
            InvitationInMemberDataModelList = invitationInMemberDataModelList;
            GuildConfigModel = guildConfigModel;
        }
        public GuildModel GuildModel { get; private set; }
        public List<GuildJoinRequestModel> GuildJoinRequestModelList { get; private set; }
        public List<GuildInvitationMemberModel> SearchResultMemberDataModelList { get; private set; }
        public List<GuildInvitationMemberModel> InvitationInMemberDataModelList { get; private set; }
        public GuildConfigModel GuildConfigModel { get; private set; }

		public GuildConditionsUserSearchDataModel GuildConditionsUserSearchDataModel { get { return Aries.Common.AriesSingleton<GuildConditionUserSearchDataRepository>.Instance.Get(); } }
		/// <summary>
		/// Decodes the stored action type bits against the number of invitation action types in the
		/// guild config.
		/// </summary>
		public List<int> ActionTypeList { get { return GuildModel.ConvertTypeBitToList(GuildConditionsUserSearchDataModel.ActionType, GuildConfigModel.InvitationActionTypeList.Count); } }

        public void UpdateGuildJoinRequestModelList(GuildJoinRequestData[] guildJoinRequestModelList)
        {
            // Clearing first means the list ends up holding exactly the passed requests, in the
            // order given.
            GuildJoinRequestModelList.Clear();

            foreach (var request in guildJoinRequestModelList)
            {
                var dataModel = Aries.Common.AriesSingleton<GuildJoinRequestDataModelFactory>.Instance.Create(request);
                var requestModel = Aries.Common.AriesSingleton<GuildJoinRequestModelFactory>.Instance.Create(dataModel);
                GuildJoinRequestModelList.Add(requestModel);
            }
        }
        public void UpdateSearchResultMemberDataModelList(GuildInvitationList[] invitationSearchList)
        {
            SearchResultMemberDataModelList.Clear();

            foreach (var member in invitationSearchList)
            {
                var dataModel = Aries.Common.AriesSingleton<GuildInvitationMemberDataModelFactory>.Instance.Create(member);
                var model = Aries.Common.AriesSingleton<GuildInvitationMemberModelFactory>.Instance.Create(dataModel);
                SearchResultMemberDataModelList.Add(model);
            }
        }
        public void InvitationByUserId(int userId)
        {
            // The user is taken out of the search results before being added. The Any check keeps
            // the invited list from holding two entries with the same userId.
            var requestedMemberModel = SearchResultMemberDataModelList.Where(user => user.GuildInvitationMemberDataModel.UserId == userId).FirstOrDefault();
            SearchResultMemberDataModelList.Remove(requestedMemberModel);
            if (!InvitationInMemberDataModelList.Any(model => model.GuildInvitationMemberDataModel.UserId == requestedMemberModel.GuildInvitationMemberDataModel.UserId))
            {
                InvitationInMemberDataModelList.Add(requestedMemberModel);
            }
        }

        /// <summary>
        /// This method and RemoveInvitationUserByUserId both drop every invited entry with the
        /// given userId. An id that is not in the list changes nothing.
        /// </summary>
        public void InvitationCancelByUserId(int userId) { InvitationInMemberDataModelList.RemoveAll(user => user.GuildInvitationMemberDataModel.UserId == userId); }

        public void RemoveInvitationUserByUserId(int userId) { InvitationInMemberDataModelList.RemoveAll(model => model.GuildInvitationMemberDataModel.UserId == userId); }

        public void SetConditions(int gvgJoinType, int actionType)
        {
            Aries.Common.AriesSingleton<GuildConditionUserSearchDataRepository>.Instance.Update(gvgJoinType, actionType);
        }
    }
}
