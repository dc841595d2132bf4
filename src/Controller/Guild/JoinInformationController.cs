/*
 * Runs the guild's join-management screen. It lists incoming join requests, invitations already
 * sent, and player search results for new invitations. A GuildModel must arrive through Initialize
 * before Start runs; without one, or if either initial list request fails, the player is sent to
 * their own guild's top instead. Start fetches the join-request list and the sent-invitation list
 * in parallel, combines them into a JoinInformationModel and initialises the four parts from it.
 * Each button handler calls the API and, in its success callback, updates the shared model and
 * re-initialises only the parts whose lists changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Guild;
using Alice.Manager.LocalPush;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Guild;
using Alice.View.Common;
using Alice.View.Guild;
using UnityEngine;
using UniRx;
using RenvaNix.Core.Common;

namespace Alice.Controller.Guild
{
    public class JoinInformationController : BaseGuildController
                                                ,IGuildInvitationEventHandler
                                                ,IGuildJoinInformationEventHandler
                                                ,IGuildReceiveJoinRequestEventHandler
    {
        /// <summary>
        /// Returns false because Start plays the transition-in itself, and only after loading has
        /// succeeded.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }
        protected override BackType ViewBackType { get { return BackType.Guild; } }

        #region InitialData

        /// <summary>
        /// Read by Initialize, which keeps its guildModel as initialGuildModel for Start.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public GuildModel guildModel;

            public InitialData(GuildModel guildModel)
            {
                this.guildModel = guildModel;
            }
        }

        #endregion
        
        [SerializeField]
        JoinRequestListParts joinRequestListParts;
        [SerializeField]
        InvitationMemberListParts invitationMemberListParts;
        [SerializeField]
        InvitationInListParts invitationInListParts;
        [SerializeField]
        JoinMenuParts joinMenuParts;

        JoinInformationModel joinInformationModel;
        GuildModel initialGuildModel;

        /// <summary>
        /// Data of any other type is ignored and initialGuildModel stays null, which makes Start
        /// redirect to the own guild's top.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            InitialData initialData = data as InitialData;

            if (initialData == null)
            {
                return;
            }

            this.initialGuildModel = initialData.guildModel;
        }

        IEnumerator Start()
        {
            // Masks the screen while the two list requests run.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            if (initialGuildModel == null)
            {
                // With no guild to manage, the player goes to their own guild's top and nothing is
                // loaded.
                extension.TransitionToGuildTopSceneAsOwnGuild();

                yield break;
            }

            Action<JoinInformationModel> callback = (model) =>
            {
                joinInformationModel = model;
            };

            // Set by the error path of either list request, and checked only after both requests
            // have reported back.
            bool isError = false;
            Action<IEnumerable<TelvonexResError>> onError = (error) =>
            {
                isError = true;
            };

            yield return StartCoroutine(InitializeModel(initialGuildModel, callback, onError));

            if (isError)
            {
                extension.TransitionToGuildTopSceneAsOwnGuild();

                yield break;
            }

            InitializeView(joinInformationModel);

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        IEnumerator InitializeModel(GuildModel guildModel, Action<JoinInformationModel> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            // Both list requests are sent before any waiting, so they run concurrently. Each error
            // handler also sets its done flag, so the wait below ends even on failure.
            bool hasInitializedJoinRequestList = false;
            // Starts as an empty list, so if this request fails the factory still receives a list
            // rather than null.
            List<GuildJoinRequestModel> guildJoinRequestModelList = new List<GuildJoinRequestModel>();

            api.GetGuildJoinRequestModelList((list) =>
                                                 {
                                                     guildJoinRequestModelList = list;
                                                     hasInitializedJoinRequestList = true;
                                                 },
                                                 (error) =>
                                                 {
                                                     hasInitializedJoinRequestList = true;
                                                     onError(error);
                                                 });

            bool hasInitializedGuildInvitationList = false;
            List<GuildInvitationMemberModel> invitationInMemberDataModelList = new List<GuildInvitationMemberModel>();

            api.GetGuildInvitationList((list) =>
                                           {
                                               invitationInMemberDataModelList = list;
                                               hasInitializedGuildInvitationList = true;
                                           },
                                           (error) =>
                                               {
                                                   hasInitializedGuildInvitationList = true;
                                                   onError(error);
                                               });

            // Resumes only when both flags are set, whether each request succeeded or failed.
            yield return new WaitUntil(() => hasInitializedJoinRequestList && hasInitializedGuildInvitationList);

            // Runs even after an error, using the empty list for the failed request; Start then
            // redirects instead of building the view.
            callback(AriesSingleton<JoinInformationModelFactory>.Instance.Create(guildModel, guildJoinRequestModelList,  invitationInMemberDataModelList));
        }

        void InitializeView(JoinInformationModel joinInformationModel)
        {
            // The menu opens on the join-request tab.
            joinMenuParts.Initialize(JoinMenuParts.JoinMenuType.JoinRequest);
            joinRequestListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.GuildJoinRequestModelList);
            invitationInListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.InvitationInMemberDataModelList);
            // Reads through the field, which Start has set to the same model that is passed in
            // here.
            invitationMemberListParts.Initialize(this.joinInformationModel.GuildModel, this.joinInformationModel.SearchResultMemberDataModelList);
        }

        public void OnClickUserSearchByPlayerIdButton(int playerId)
        {
            // 完全一致を消すと9桁以下が来てしまって処理が重くなり、WEBにも刺さる
            if (playerId.ToString().Length != AppDefine.playerIdLength)
            {
                // Returns without a request when the digit count is not exactly
                // AppDefine.playerIdLength. Digits are counted from the int's decimal text, so
                // leading zeros the player typed are dropped and a minus sign counts as a
                // character.
                return;
            }

            // Search results replace the model's result list, and then only the search-result
            // parts are rebuilt.
            Action<GuildInvitationSearchRes> callback = (res) =>
            {
                joinInformationModel.UpdateSearchResultMemberDataModelList(res.invitationSearchList);
                invitationMemberListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.SearchResultMemberDataModelList);
            };
            
            api.ExecGuildInvitationSearchByPlayerId(playerId, callback);
        }
        
        public void OnClickUserSearchByConditionsButton(int gvgJoinType, int actionType, PopupView popupView)
        {
            // The conditions are stored in the model before searching; this model is also what the
            // condition popup receives.
            joinInformationModel.SetConditions(gvgJoinType, actionType);
            
            Action<GuildInvitationSearchRes> callback = (res) =>
            {
                joinInformationModel.UpdateSearchResultMemberDataModelList(res.invitationSearchList);
                invitationMemberListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.SearchResultMemberDataModelList);
            };
            
            // actionType arrives as one int and is expanded into a list by ConvertTypeBitToList.
            // The count of configured invitation action types is passed alongside it.
            List<int> invitationActionTypeList = GuildModel.ConvertTypeBitToList(actionType, joinInformationModel.GuildModel.GuildConfigModel.InvitationActionTypeList.Count);

            api.ExecGuildInvitationSearchByConditions(gvgJoinType, invitationActionTypeList, popupView , callback);
        }

        public void OnClickShowConditionPopupButton(string pagePopUpName)
        {
            // The caller supplies the popup name, and the whole model is passed as the popup's
            // initial data.
            OnShowPopup(pagePopUpName, joinInformationModel);
        }

        public void OnClickGuildJoinRequestApprovalButton(GuildJoinRequestModel guildJoinRequestModel)
        {
            Action<GuildJoinRequestData[]> callback = (guildJoinRequestModelList) =>
            {
                // The server returns the full updated join-request array, which replaces the
                // model's list.
                joinInformationModel.UpdateGuildJoinRequestModelList(guildJoinRequestModelList);
                joinRequestListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.GuildJoinRequestModelList);
                // The approved user is also removed from the sent-invitation list and that list is
                // redrawn, so an approved player no longer shows as invited.
                joinInformationModel.RemoveInvitationUserByUserId(guildJoinRequestModel.GuildJoinRequestDataModel.UserId);
                invitationInListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.InvitationInMemberDataModelList);
            };
            
            api.ExecJoinRequestApproval(guildJoinRequestModel.GuildJoinRequestDataModel.UserId, guildJoinRequestModel.GuildJoinRequestDataModel.Name, callback);
        }

        public void OnClickGuildJoinRequestDenyButton(GuildJoinRequestModel guildJoinRequestModel)
        {
            Action<GuildJoinRequestData[]> callback = (guildJoinRequestModelList) =>
            {
                // A denial changes only the join-request list; the invitation list is left
                // untouched.
                joinInformationModel.UpdateGuildJoinRequestModelList(guildJoinRequestModelList);
                joinRequestListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.GuildJoinRequestModelList);
            };
            
            api.ExecJoinRequestDeny(guildJoinRequestModel.GuildJoinRequestDataModel.UserId, guildJoinRequestModel.GuildJoinRequestDataModel.Name, callback);
        }

        public void OnClickInvitationButton(GuildInvitationMemberModel guildInvitationMemberModel)
        {
            Action callback = () =>
            {
                // On success the user is marked as invited in the model. Both the search results
                // and the sent-invitation list are then redrawn from it.
                joinInformationModel.InvitationByUserId(guildInvitationMemberModel.GuildInvitationMemberDataModel.UserId);
                invitationMemberListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.SearchResultMemberDataModelList);
                invitationInListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.InvitationInMemberDataModelList);
            };
            
            api.ExecInvitationRequest(guildInvitationMemberModel.GuildInvitationMemberDataModel.UserId, guildInvitationMemberModel.GuildInvitationMemberDataModel.Name, callback);
        }

        public void OnClickInvitationCancelButton(GuildInvitationMemberModel guildInvitationMemberModel)
        {
            Action callback = () =>
            {
                // Only the sent-invitation list is redrawn; search results are not refreshed after
                // a cancel.
                joinInformationModel.InvitationCancelByUserId(guildInvitationMemberModel.GuildInvitationMemberDataModel.UserId);
                invitationInListParts.Initialize(joinInformationModel.GuildModel, joinInformationModel.InvitationInMemberDataModelList);
            };
            
            api.ExecInvitationCancel(guildInvitationMemberModel.GuildInvitationMemberDataModel.UserId, guildInvitationMemberModel.GuildInvitationMemberDataModel.Name, callback);
        }
    }
}
