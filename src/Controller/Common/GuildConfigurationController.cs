/*
 * Drives the guild settings screen for the player's own guild. Start checks the passed guild,
 * loads the own guild's member list into a GuildConfigurationModel through InitializeModel, then
 * plays the transition and fills each settings part with InitializeView. The click handlers
 * validate input and show errors on the popup, filter the text, call the API, and on success
 * update the shared guildConfigurationModel and re-initialize only the affected part. Role
 * appointment and dismissal also refresh the authority-dependent buttons, because they replace the
 * member list.
 */
using System;
using System.Collections;
using Alice.Data.Guild;
using Alice.EventHandler.Guild;
using Alice.Manager.LocalPush;
using Alice.Model.Guild;
using Alice.Net.Http.Guild;
using Alice.Util;
using Alice.View;
using Alice.View.Common;
using Alice.View.Guild;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.Controller.Common
{
    /// <summary>
    /// Every handler reads the guildConfigurationModel field, so each one requires Start to have
    /// finished building it.
    /// </summary>
    public class GuildConfigurationController :
        Guild.BaseGuildController,
        IEventSystemHandler,
        IGuildConfigurationEventHandler,
        IGuildRoleEventHandler
    {

        [SerializeField] private GuildConfigurationMenuParts  guildConfigurationMenuParts;    
        [SerializeField] private GuildBasicInformation        basicConfiguration;    
        [SerializeField] private GuildTitlePartsView          guildTitlePartsView;    
        [SerializeField] private SubScriptionConfiguration    subScriptionConfiguration;
        [SerializeField] private RoleConfigurationParts       roleConfigurationParts;
        [SerializeField] private GvgPushCallConfiguration     gvgPushCallConfiguration;
        [SerializeField] private Text                         titleText;

        /// <summary>
        /// Set by the callback in Start and replaced in place by the update calls in the success
        /// callbacks; it stays null until InitializeModel completes.
        /// </summary>
        private GuildConfigurationModel guildConfigurationModel;
        protected override bool IsAutoTransition { get { return false; } }

        /// <summary>
        /// Stays null when Initialize receives data of another type, and Start then leaves the
        /// screen.
        /// </summary>
        private GuildModel initialGuildModel;
        
        public class InitialData : BaseController.BaseInitialData
        {
            public GuildModel guildModel;

            public InitialData(GuildModel guildModel)
            {
                this.guildModel = guildModel;
            }
        }

        public override void Initialize(BaseController.BaseInitialData data)
        {
            // A failed cast yields null rather than throwing, so a wrong data type only leaves
            // initialGuildModel unset.
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            initialGuildModel = initialData.guildModel;
        }

        private IEnumerator Start()
        {
            // The transition mask is shown before the guild checks, so it is already up when an
            // early transition away happens.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);

            // This screen works only for the player's own guild: a missing model or another
            // guild's model sends the player to their own guild top.
            if (initialGuildModel == null)
            {
                extension.TransitionToGuildTopSceneAsOwnGuild();
                yield break;
            }
            if (!initialGuildModel.IsOwnGuild)
            {
                extension.TransitionToGuildTopSceneAsOwnGuild();
                yield break;
            }
            
            // The coroutine cannot return a value, so the result comes back through this callback
            // into the field.
            Action<GuildConfigurationModel> callback = (model) => { guildConfigurationModel = model; };
            yield return StartCoroutine(InitializeModel(initialGuildModel, callback));

            // Even when the own guild loads, a guild with no members still sends the player back
            // to the guild top.
            if (!guildConfigurationModel.GuildModel.ExistsGuildMember)
            {
                extension.TransitionToGuildTopSceneAsOwnGuild();
                yield break;
            }
            
            // Waiting for the end of the frame lets the current frame render before the transition
            // animation starts.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();

            InitializeView(guildConfigurationModel);
        }
        
        protected override BackType ViewBackType { get { return BackType.Guild; }}
        
        private IEnumerator InitializeModel(GuildModel guildModel, Action<GuildConfigurationModel> callback)
        {
            // The parameter is overwritten with the repository's own guild, so the member list is
            // always requested for the player's own guild.
            guildModel = GuildModelRepository.Instance.GetOwn();

            // The flag is set inside the API callback, and WaitUntil polls it each frame, so the
            // coroutine stays suspended until the response arrives.
            bool hasFinishedMemberList = false;
            GuildMemberInfo[] guildMemberList = null;
            api.GetGuildMemberList(guildModel.GuildDataModel.GuildDataId, (GuildMemberInfo[] list) =>
            {
                guildMemberList = list;
                hasFinishedMemberList = true;
            });
            yield return new WaitUntil(() => hasFinishedMemberList);
            // The raw member info is turned into user models before the configuration model is
            // built.
            var guildUserModelList = GuildUserModelFactory.Instance.CreateList(guildMemberList);
            
            callback(GuildConfigurationModelFactory.Instance.Create(guildModel, guildUserModelList));
        }
        
        private void InitializeView(GuildConfigurationModel guildConfigurationModel)
        {
            // The menu always opens on the basic configuration tab.
            guildConfigurationMenuParts.Initialize(GuildConfigurationMenuParts.MenuType.BasicConfiguration);
            basicConfiguration.Initialize(guildConfigurationModel.GuildModel);
            // This reads the field rather than the parameter; when called from Start, both refer
            // to the same model.
            guildTitlePartsView.Initialize(this.guildConfigurationModel);
            subScriptionConfiguration.Initialize(guildConfigurationModel.GuildModel);
            roleConfigurationParts.Initialize(guildConfigurationModel.GuildModel);
            gvgPushCallConfiguration.Initialize(guildConfigurationModel.GuildModel);
            titleText.text = "公會設定";
        }
        
        public void OnClickShowConfigurationPopup(string pagePopUpName)
        {
            base.OnShowPopup(pagePopUpName, guildConfigurationModel.GuildModel, null);
        }
        
        public void OnClickChangeBasicConfigurationButton(
            string guildName,
            string subscriptionComment, 
            int[] gvgTypeArray, 
            BasicConfigurationPopupParts popupView)
        {
            // Both validations run, and both results go to the popup before any early return, so a
            // bad name and a bad comment are reported together.
            string errorMessageGuildName = extension.ValidateGuildName(guildName);
            popupView.OnOpenGuildNameCheckErrorMessage(errorMessageGuildName);            
            string errorMessageOfGuildComment = extension.ValidateGuildDescription(subscriptionComment);
            popupView.OnOpenGuildCommentCheckErrorMessage(errorMessageOfGuildComment);
            
            // A gvg type error is only logged, not shown on the popup, and it aborts before the
            // name and comment results are checked.
            var errorMessageOfGvgType = extension.ValidateGvgTypeArray(gvgTypeArray);
            if (!string.IsNullOrEmpty(errorMessageOfGvgType))
            {
                Debug.LogWarning(errorMessageOfGvgType);
                return;
            }

            if (!string.IsNullOrEmpty(errorMessageGuildName) || !string.IsNullOrEmpty(errorMessageOfGuildComment))
            {
                return;
            }
			
			// The API call sits in the innermost continuation: the name is filtered first, and the
			// comment filter is started from inside the name's continuation.
			Action onSuccessSubscriptionComment = () =>
			{
				Action<GuildDataRecord> callback = (guildDataRecord) =>
				{
				    // After saving, the model takes the returned record, the basic part is
				    // redrawn, the header is refreshed by a coroutine, and the GvG battle start
				    // local notifications are added again.
				    guildConfigurationModel.UpdateGuildModel(guildDataRecord);
				    basicConfiguration.Initialize(guildConfigurationModel.GuildModel);
				    StartCoroutine(AsyncUpdateHeader());
                    
                    SingletonMonoBehaviour<LocalPushManager>.Instance.AddGvgBattleStartTimeLocalNotifications();
				};
				api.ExecChangeBasicConfiguration(guildName, subscriptionComment, gvgTypeArray, popupView, callback);
			};
			
            FilterString(guildName, () => 
            {
                FilterString(subscriptionComment, onSuccessSubscriptionComment);
            });
        }
        
        public void OnClickChangeSubscriptionConfigurationButton(
            bool isAutoAccept,
            bool isRecruit,
            int[] actionArray,
            int powerType,
            int joinType,
            int styleType,
            string subscriptionComment,
            SubScriptionConfigurationPopupParts popupView)
        {
            // Here both errors are shown together and either one stops the request; only the
            // comment goes through FilterString.
            string errorMessageOfGuildComment = extension.ValidateGuildDescription(subscriptionComment);
            popupView.OnOpenGuildCommentCheckErrorMessage(errorMessageOfGuildComment);
            var errorMessageOfActionType = extension.ValidateSubscriptionActionArray(actionArray);
            popupView.OnShowErrorMessageActionTypeArray(errorMessageOfActionType);
            if (!string.IsNullOrEmpty(errorMessageOfGuildComment) || !string.IsNullOrEmpty(errorMessageOfActionType))
            {
                return;
            }
            FilterString(subscriptionComment, () =>
            {
                Action<GuildDataRecord> callback = (guildDataRecord) =>
                {
                    // Only the subscription part is redrawn, because the other parts are not built
                    // from these fields.
                    guildConfigurationModel.UpdateGuildModel(guildDataRecord);
                    subScriptionConfiguration.Initialize(guildConfigurationModel.GuildModel);
                };
                api.ExecChangeSubscriptionConfiguration(
                    isAutoAccept,
                    isRecruit,
                    actionArray,
                    powerType,
                    joinType,
                    styleType,
                    subscriptionComment,
                    popupView,
                    callback);
            });
        }

        public void OnClickShowGvgPushCallCommentPopup(string pagePopUpName)
        {
            // Same popup call as OnClickShowConfigurationPopup, with the guild model as the
            // popup's data.
            OnShowPopup(pagePopUpName, guildConfigurationModel.GuildModel, null);
        }
        
        public void OnClickSetGvgPushCallComment(string comment, GvgPushCallConfigurationPopupParts popupView)
        {
            // The comment must pass validation and then FilterString before ExecSetGvgPushCall is
            // sent.
            var errorMessage = extension.ValidateGvgPushCallComment(comment);
            popupView.OnOpenGvgPushCallCommentCheckErrorMessage(errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return;
            }
            FilterString(comment, () =>
            {
                Action<GuildDataRecord> callback = (guildDataRecord) =>
                {
                    guildConfigurationModel.UpdateGuildModel(guildDataRecord);
                    gvgPushCallConfiguration.Initialize(guildConfigurationModel.GuildModel);
                };
                api.ExecSetGvgPushCall(comment, popupView, callback);
            });
        }
        
        public void OnClickGuildTitleSelectButton()
        {
            extension.TransitionToGuildTitleSelectScene(guildConfigurationModel.GuildModel);
        }
        
        public void OnClickAppointButton(GuildUserModel guildUserModel, int selectedGuildRoleMstId)
        {
            int    guildDataId   = guildConfigurationModel.GuildModel.GuildDataModel.GuildDataId;
            string toUserName    = guildUserModel.GuildUserDataModel.Name;
            // The role master model is looked up for every role id, but only the SubMaster branch
            // uses its GuildRoleName.
            GuildRoleMstModel guildRoleMstModel = guildConfigurationModel.GuildModel.GetGuildRoleMstModelByGuildRoleMstId(selectedGuildRoleMstId);
             
            Action<GuildMemberInfo[]> onSuccess = (guildMemberList) =>
            {
                UpdateMemberRoleList(guildMemberList, selectedGuildRoleMstId);
            };

            // The role master id is cast straight to GuildRoleType: Master triggers a master
            // migration, SubMaster sets the sub master flag to true, and any other id sends
            // nothing.
            switch ((GuildRoleType)selectedGuildRoleMstId)
            {
                case GuildRoleType.Master:
                {
                    api.ExecGuildMasterMigration(guildUserModel.GuildUserDataModel.UserId, toUserName, onSuccess); 
                }
                    break;
                case GuildRoleType.SubMaster:
                {
                    api.ExecSetGuildSubMaster(guildUserModel.GuildUserDataModel.UserId, guildDataId, toUserName, true,
                        guildRoleMstModel.GuildRoleName, onSuccess);
                }   
                    break;
            }
        }
        
        /// <summary>
        /// Mirrors OnClickAppointButton, but only SubMaster is handled, with the flag false; other
        /// role ids do nothing.
        /// </summary>
        public void OnClickDismissalButton(GuildUserModel guildUserModel, int selectedGuildRoleMstId)
        {        
            int    guildDataId   = guildConfigurationModel.GuildModel.GuildDataModel.GuildDataId;
            string toUserName    = guildUserModel.GuildUserDataModel.Name;
            GuildRoleMstModel guildRoleMstModel = guildConfigurationModel.GuildModel.GetGuildRoleMstModelByGuildRoleMstId(selectedGuildRoleMstId);
            
            Action<GuildMemberInfo[]> onSuccess = (guildMemberList) =>
            {
                UpdateMemberRoleList(guildMemberList, selectedGuildRoleMstId);
            };
            
            switch ((GuildRoleType)selectedGuildRoleMstId)
            {
                case GuildRoleType.SubMaster:
                {
                    api.ExecSetGuildSubMaster(guildUserModel.GuildUserDataModel.UserId, guildDataId, toUserName, false,
                        guildRoleMstModel.GuildRoleName, onSuccess);
                }   
                    break;
            }
        }
        
        /// <summary>
        /// Shared success path of appointment and dismissal: it stores the new member list, redraws
        /// the role part, and reselects the button of the role that was just changed.
        /// </summary>
        private void UpdateMemberRoleList(GuildMemberInfo[] guildMemberList, int selectedGuildRoleMstId)
        {
            guildConfigurationModel.UpdateGuildMemberList(guildMemberList);
            roleConfigurationParts.Initialize(guildConfigurationModel.GuildModel);
            roleConfigurationParts.SetGuildRoleMemberButton(selectedGuildRoleMstId);
            
            // After the member list is replaced, every settings button is set from HaveAuthority
            // as read on the updated model, so the buttons follow any change in the player's own
            // authority.
            basicConfiguration.SetBasicConfigurationButton(guildConfigurationModel.GuildModel.HaveAuthority);
            guildTitlePartsView.SetSettingButton(guildConfigurationModel.GuildModel.HaveAuthority);
            subScriptionConfiguration.SetSubScriptionConfigurationButton(guildConfigurationModel.GuildModel.HaveAuthority);
            gvgPushCallConfiguration.SetGvgPushCallConfigurationButton(guildConfigurationModel.GuildModel.HaveAuthority);
        }
    }
}
