/*
 * Drives the guild screen for a player who belongs to no guild. Start first redirects a player who
 * is already in a guild to that guild's top. When no guild exists and the guild feature is not yet
 * released in the mini tutorial, it sends the player to My Page instead. Otherwise it loads the
 * user model, recommended guilds and any pending application in parallel into a
 * NotAffiliationGuildModel. The view shows the pending application's guild if there is one, else
 * the current recommended guild. Handlers create a guild, apply or cancel, step through
 * recommendations and save invitation-search settings, updating the shared model from each API
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Controller.Guild;
using Aries.Common;
using Alice.Controller.Common;
using Alice.EventHandler.Guild;
using Alice.EventHandler.Tutorial;
using Alice.Manager.LocalPush;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.Model.Mst;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.Net.Http.Guild;
using Alice.View.Common;
using Alice.View.Guild;
using Alice.View.Tutorial;
using UnityEngine;
using UniRx;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.Controller.Guild
{
    // 参加ギルドがないユーザーのメイン画面です
    public class NotAffiliationGuildController : BaseGuildController
                                                ,IGuildInformationhEventHandler
                                                ,IGuildJoinRequestEventHandler
                                                ,IGuildUserConfigEventHandler
                                                ,INotAffiliationGuildEventHandler
                                                ,IMiniTutorialConversationPopupEventHandler
    {
        /// <summary>
        /// Returns false so Start can play the transition-in itself, after its redirect checks and
        /// loading.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }
        protected override BackType ViewBackType { get { return BackType.Guild; } }

        #region InitialData

        public class InitialData : BaseInitialData
        {
        }

        #endregion

        [SerializeField]
        NotAffiliationGuildParts notAffiliationGuildParts;
        [SerializeField]
        Text titleText;

        NotAffiliationGuildModel notAffiliationGuildModel;

        #region Life Cycle

        IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // The own guild comes from the repository, and it decides both redirects below without
            // a request.
            GuildModel guildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();

            // 自身が既に参加ギルド持ちの場合はギルドTOPに遷移する
            if (guildModel.IsAffiliation)
            {
                extension.TransitionToGuildTopSceneAsOwnGuild();

                yield break;
            }

            MiniTutorialModel miniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
            // Redirects only when both hold: the player has no guild and has not released the
            // guild feature. If either is false, the player stays.
            if ( !guildModel.Exists && !miniTutorialModel.HasGuildReleased )
            {
                extension.TransitionToMyPageScene();
                yield break;
            }

            Action<NotAffiliationGuildModel> callback = (model) =>
            {
                notAffiliationGuildModel = model;
            };

            yield return StartCoroutine(InitializeModel(callback));
            
            InitializeView(notAffiliationGuildModel);

            // The tutorial popup opens only when SetupMiniTutorial returns data. It appears over
            // the built view before the transition-in.
            MiniTutorialPopupParts.InitData initData = ControllerExtension.Tutorial.MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.BeforeJoinGuildTutorial);
            if ( initData != null )
            {
                OnShowPopup ( "MiniTutorialPopupParts", initData );
            }

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }
        
        #endregion
        #region Override Method

        /// <summary>
        /// Back always leads to My Page, whatever isAdditive is.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            extension.TransitionToMyPageScene();
        }

        #endregion

        IEnumerator InitializeModel(Action<NotAffiliationGuildModel> callback)
        {
            // Three requests start before one wait. Each sets its flag only in its success
            // callback, and the wait resumes once all three have answered.
            bool hasFinishedGetUserModel = false;
            UserModel ownUserModel = null;
            extension.GetUserModel((model) =>
                         {
                             ownUserModel = model;
                             hasFinishedGetUserModel = true;
                         });
            
            bool hasFinishedGetRecommendList = false;
            List<GuildDataModel> recommendGuildDataList = new List<GuildDataModel>();
            api.GetRecommendGuildDataList((model) =>
                                          {
                                              recommendGuildDataList = model;
                                              hasFinishedGetRecommendList = true;
                                          });

            bool hasFinishedGetJoinRequest = false;
            GuildModel applyingGuildModel = null;
            api.GetApplyingGuildModel((model) =>
                                      {
                                          applyingGuildModel = model;
                                          hasFinishedGetJoinRequest = true;
                                      });
            
            yield return new WaitUntil (() => hasFinishedGetUserModel && hasFinishedGetRecommendList && hasFinishedGetJoinRequest);

            // The applying guild is passed in together with the recommended guild data when the
            // display list is built.
            List<GuildModel> recommendGuildModelList = extension.GetRecommendGuildModelList(recommendGuildDataList, applyingGuildModel);

            callback(AriesSingleton<NotAffiliationGuildModelFactory>.Instance.Create(ownUserModel, recommendGuildModelList, applyingGuildModel));
        }

        void InitializeView(NotAffiliationGuildModel notAffiliationGuildModel)
        {
            titleText.text = "公會（未隸屬）";

            // A pending application takes priority over recommendations in the single
            // guild-information view.
            if (notAffiliationGuildModel.ExistsApplyingGuild)
            {
                notAffiliationGuildParts.SetGuildInformationView(notAffiliationGuildModel.ApplyingGuildModel);
            }
            else
            {
                notAffiliationGuildParts.SetGuildInformationView(this.notAffiliationGuildModel.GetDisplayRecommendGuildModel());
            }
        }

        #region Click

        public void OnClickShowGuildCreatingPopupButton()
        {
            OnShowPopup("GuildCreatingPopupParts", notAffiliationGuildModel.GuildConfigModel);
        }

        public void OnClickGuildCreateButton(string guildName, string subscriptionComment, GuildCreatingPopupParts popupView)
        {
            // Both fields are validated and both messages are sent to the popup before the early
            // return, so name and comment errors show together.
            string guildNameErrorMessage = extension.ValidateGuildName(guildName);
            popupView.OnOpenGuildNameCheckErrorMessage(guildNameErrorMessage);

            string subscriptionCommentErrorMessage = extension.ValidateGuildDescription(subscriptionComment);
            popupView.OnOpenGuildCommentCheckErrorMessage(subscriptionCommentErrorMessage);

            if (!string.IsNullOrEmpty(guildNameErrorMessage) || !string.IsNullOrEmpty(subscriptionCommentErrorMessage))
            {
                return;
            }

            Action onSuccessSubscriptionComment = () =>
                                                {
                                                    Action callback = () =>
                                                                      {
                                                                          extension.TransitionToGuildTopSceneAsOwnGuild();
                                                                      };

                                                    api.ExecCreateGuild(guildName, subscriptionComment, popupView, callback);
                                                };

            // Filtering runs as a chain: the name first, then the comment from the name's
            // completion callback. The guild is created only from the comment's completion
            // callback, and on success the player goes to the top of their new guild.
            FilterString(guildName, () =>
                                    {
                                        FilterString(subscriptionComment, onSuccessSubscriptionComment);
                                    });
        }

        public void OnClickShowNextRecommendGuildButton()
        {
            // Advances the model's recommendation position, then redraws the view with the guild
            // it now points to.
            notAffiliationGuildModel.NextRecommendGuil();

            notAffiliationGuildParts.SetGuildInformationView(notAffiliationGuildModel.GetDisplayRecommendGuildModel());
        }

        public void OnClickJoinRequestButton(int guildDataId, string guildName, bool isAutoAccept)
        {
            Action callback = () =>
            {
                // With auto-accept the request counts as a join, so GvG battle start notifications
                // are removed before moving to the own guild's top. Otherwise the model records
                // the application and the view switches to the applying guild.
                if (isAutoAccept)
                {
                    SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveGvgBattleStartTimeLocalNotifications();
                    extension.TransitionToGuildTopSceneAsOwnGuild();
                }
                else
                {
                    notAffiliationGuildModel.UpdateRecommendGuildListWhenJoinRequest(guildDataId);
                    notAffiliationGuildParts.SetGuildInformationView(notAffiliationGuildModel.ApplyingGuildModel);
                }
            };
            
            // Sends whether an application already exists alongside the auto-accept flag.
            api.ExecJoinRequest(guildDataId, guildName, isAutoAccept, notAffiliationGuildModel.ExistsApplyingGuild, callback);
        }

        public void OnClickJoinRequestCancelButton(int guildDataId, string guildName)
        {
            Action callback = () =>
                                  {
                                      // After a cancel, the view returns to the current
                                      // recommended guild.
                                      notAffiliationGuildModel.UpdateRecommendGuildListWhenJoinRequestCancel();
                                      notAffiliationGuildParts.SetGuildInformationView(notAffiliationGuildModel.GetDisplayRecommendGuildModel());
                                  };
            
            api.ExecJoinRequestCancel(guildDataId, guildName, callback);
        }

        public void OnClickGuildInformationButton(int guildDataId)
        {
            extension.TransitionToGuildTopScene(guildDataId);
        }

        public void OnClickSetGuildUserConfigButton(bool isRearguardHope, bool isInvitationSearch, int invitationGvgJoinType, int invitationGuildRankType, int[] invitationActionTypeArray, bool isVanguardChangeReject, BaseGuildUserConfigurationPopupParts popupView)
        {
            // The single rearguard-hope choice is converted by the user config model into the GvG
            // time-type array the request expects.
            int[] gvgTimeTypeArray = notAffiliationGuildModel.GuildUserConfigModel.ConvertIsRearguardHopeToGvgTimeTypeArray(isRearguardHope);

            // How the action types are validated depends on isInvitationSearch. The message goes
            // to the popup, and a non-empty message stops the save.
            string invitationActionArrayErrorMessage = extension.ValidateInvitationActionArray(invitationActionTypeArray, isInvitationSearch);
            popupView.OnShowErrorMessageActionTypeArray(invitationActionArrayErrorMessage);

            if (!string.IsNullOrEmpty(invitationActionArrayErrorMessage))
            {
                return;
            }

            Action<UserModel> callback = (model) =>
            {
                // The returned user model replaces the stored one, so the configuration popup
                // starts from the saved settings the next time it opens.
                notAffiliationGuildModel.SetOwnUserModel(model);
            };

            api.ExecGuildUserConfig(gvgTimeTypeArray, isInvitationSearch, invitationGvgJoinType, invitationGuildRankType, invitationActionTypeArray, isVanguardChangeReject, popupView, callback);
        }

        public void OnClickShowGuildUserConfigPopup()
        {
            // Initial values come from OwnUserModel, which each successful save replaces.
            BaseGuildUserConfigurationPopupParts.InitialData initialData = new BaseGuildUserConfigurationPopupParts.InitialData(notAffiliationGuildModel.OwnUserModel, notAffiliationGuildModel.GuildUserConfigModel);
            OnShowPopup("InvitationPopupParts", initialData);
        }

        #endregion
        #region IMiniTutorialConversationPopupEventHandler

        public void WhenMiniTutorialConversationFinished()
        {
            // Closes whichever popup popupList.Popup holds when the tutorial conversation ends.
            OnHidePopup(popupList.Popup);
        }

        #endregion
    }
}
