/*
 * Lists the members of a guild and handles leaving, dissolving and removing members. Start needs a
 * guild model from Initialize, fetches its member list into a GuildMemberListModel, and returns to
 * the guild top when the guild has no members. Leaving and dissolving both end on the
 * not-affiliated scene, while removing a member updates the stored model and redraws the list with
 * buttons shown.
 */
using System;
using System.Collections;
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;

namespace Alice.Controller.Guild
{
    public class GuildMemberListController : BaseGuildController, 
        IEventSystemHandler, 
        IGuildMemberManagementEventHandler
    {
		[SerializeField] private GuildMemberListParts guildMemberListParts;

        /// <summary>
        /// Set through the callback in Start, then updated in place when a member is removed.
        /// </summary>
        private GuildMemberListModel guildMemberListModel;
        
        public class InitialData : Common.BaseController.BaseInitialData
        {
            public GuildModel guildModel;

            public InitialData(GuildModel guildModel)
            {
                this.guildModel = guildModel;
            }
        }
        
        private GuildModel initialGuildModel;
        
        protected override bool IsAutoTransition { get { return false; } }
        protected override Common.BaseController.BackType ViewBackType { get { return Common.BaseController.BackType.Guild; }}
        
        public override void Initialize(Common.BaseController.BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            initialGuildModel = initialData.guildModel;
        }

        private IEnumerator Start()
        {
            SingletonMonoBehaviour<View.Common.EventMaskCanvas>.Instance.Show(
                View.Common.MaskType.Transition,
                Model.Mst.TipsMstModel.TipsType.Quest);
            
            // With no guild model passed in, the player is sent to their own guild top instead.
            if (initialGuildModel == null)
            {
                extension.TransitionToGuildTopSceneAsOwnGuild();
                yield break;
            }
            
            Action<GuildMemberListModel> callback = (model) => { guildMemberListModel = model; };
            yield return StartCoroutine(InitializeModel(initialGuildModel, callback));

            // A guild whose loaded model has no members is treated the same as a missing guild.
            if (!guildMemberListModel.GuildModel.ExistsGuildMember)
            {
                extension.TransitionToGuildTopSceneAsOwnGuild();
                yield break;
            }
            
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
                    
            InitializeView(guildMemberListModel);
        }
        
        private IEnumerator InitializeModel(GuildModel guildModel, Action<GuildMemberListModel> callback)
        {
            // For the player's own guild, the repository's copy decides affiliation; if the player
            // is no longer affiliated, the not-affiliated scene is requested.
            GuildModel ownGuildModel = GuildModelRepository.Instance.GetOwn();
            if (guildModel.IsOwnGuild && !ownGuildModel.IsAffiliation)
            {
                extension.TransitionToNotAffiliationScene();
            }
            
            bool hasFinishedMemberList = false;
            GuildMemberInfo[] guildMemberList = null;
            // The member list is fetched for the passed guild's id, which can be another guild's.
            api.GetGuildMemberList(guildModel.GuildDataModel.GuildDataId, (GuildMemberInfo[] list) =>
            {
                guildMemberList = list;
                hasFinishedMemberList = true;
            });
            yield return new WaitUntil(() => hasFinishedMemberList);
            
            // Unlike the configuration screen, the raw member info goes straight to the factory
            // without conversion to user models.
            callback(GuildMemberListModelFactory.Instance.Create(guildModel, guildMemberList));
        }

        private void InitializeView(GuildMemberListModel guildMemberListModel)
        {
            // Reads the field rather than the parameter; from Start, both hold the same model.
            guildMemberListParts.Initialize(GuildMemberList.ViewType.ShowButton, this.guildMemberListModel.GuildModel);
        }
        
        public void OnClickGuildLeaveButton()
        {
            // Leaving succeeds into the not-affiliated scene; the local model is not updated
            // first.
            Action onSuccessAction = () =>
            {
                extension.TransitionToNotAffiliationScene();
            };
            
            api.ExecLeaveGuild(onSuccessAction);
        }
        
        public void OnClickGuildDissolutionButton()
        {
            Action onSuccessAction = () =>
            {
                extension.TransitionToNotAffiliationScene();
            };
            
            api.ExecRemoveGuild(onSuccessAction);
        }
        
        public void OnClickRemoveMemberButton(int userId, string userName)
        {
            // The API returns the new member list, which replaces the model's list before the
            // parts are rebuilt.
            Action<GuildMemberInfo[]> onSuccessAction = (guildMemberList) =>
            {
                guildMemberListModel.UpdateGuildMemberList(guildMemberList);
                guildMemberListParts.Initialize(GuildMemberList.ViewType.ShowButton, guildMemberListModel.GuildModel);
            };
            
            api.ExecRemoveMember(userId, userName, guildMemberListModel.GuildModel.GuildDataModel.GuildDataId, onSuccessAction);
        }
    }
}
