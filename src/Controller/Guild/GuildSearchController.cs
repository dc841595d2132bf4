/*
 * Runs the guild search screen. Start fetches the recommended guilds and the guild the player has
 * applied to, in parallel, and builds a GuildSearchModel from them. Each button sets the model's
 * view type or list, switches the scroll view's header mode and redraws it from the model, so the
 * model and the view are kept in step by hand after every change. Join requests and cancels update
 * the same model, and an auto-accepted join leaves for the guild top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.EventHandler.Common;
using Alice.EventHandler.Guild;
using Alice.Manager.LocalPush;
using Alice.Model.Guild;
using Alice.Net.Http.Guild;
using Alice.View;
using Alice.View.Common;
using Alice.View.Guild;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;

namespace Alice.Controller.Guild
{

    public class GuildSearchController : BaseGuildController, 
        IEventSystemHandler, 
        IPagerEventHandler,
        IGuildInformationhEventHandler,
        IGuildJoinRequestEventHandler,
        IGuildSearchEventHandler
    {
	    [SerializeField] private GuildListScrollView guildListScrollView;

	    /// <summary>
	    /// Holds the current view type, the shown guild list, the search conditions and the
	    /// applying guild; every handler reads it.
	    /// </summary>
	    private GuildSearchModel guildSearchModel;
	    
        protected override bool IsAutoTransition { get { return false; } }
        protected override Common.BaseController.BackType ViewBackType { get { return Common.BaseController.BackType.Guild; }}

        private IEnumerator Start()
        {
            SingletonMonoBehaviour<View.Common.EventMaskCanvas>.Instance.Show(
                View.Common.MaskType.Transition,
                Model.Mst.TipsMstModel.TipsType.Quest);
            
            Action<GuildSearchModel> callback = (model) => { guildSearchModel = model; };
            yield return StartCoroutine(InitializeModel(callback));
            
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
			
            InitializeView(guildSearchModel);
        }
        
        private IEnumerator InitializeModel(Action<GuildSearchModel> callback)
        {
            // Both requests are sent before any waiting, so they run in parallel, and the
            // WaitUntil below resumes only when both callbacks have run.
            bool hasFinishedGetRecommendList = false;
            List<GuildDataModel> recommendGuildDataList = new List<GuildDataModel>();
            api.GetRecommendGuildDataList((List<GuildDataModel> model) =>
            {
                recommendGuildDataList = model;
                hasFinishedGetRecommendList = true;
            });
            
            bool hasFinishedGetJoinRequest = false;
            GuildModel applyingGuildModel = null;
            api.GetApplyingGuildModel((GuildModel model) =>
            {
                applyingGuildModel = model;
                hasFinishedGetJoinRequest = true;
            });
            
            yield return new WaitUntil(() => hasFinishedGetRecommendList && hasFinishedGetJoinRequest);
            
            
            // The recommended list is combined with the applying guild by the extension before the
            // search model is created.
            List<GuildModel> recommendGuildModelList = extension.GetRecommendGuildModelList(recommendGuildDataList, applyingGuildModel);
            callback(Model.Guild.GuildSearchModelFactory.Instance.Create(recommendGuildModelList, applyingGuildModel));
        }
        
        private void InitializeView(GuildSearchModel guildSearchModel)
        {
            guildListScrollView.SetRecommendView();
            // Draws from the field, which at this point is the same model as the parameter.
            guildListScrollView.UpdateGuildListView(this.guildSearchModel.ViewType, this.guildSearchModel.GuildModelList);
        }

        public void OnClickShowRecommendListButton()
        {
            guildSearchModel.SetViewType(GuildSearchViewType.Reccomend);
            guildListScrollView.SetRecommendView();
            guildListScrollView.UpdateGuildListView(guildSearchModel.ViewType, guildSearchModel.GuildModelList);
        }
        
        public void OnClickShowApplyingGuildButton()
        {
            // The view type is not changed here, so the list is drawn with whatever type the model
            // already holds.
            List<GuildModel> applyingGuildModelList = guildSearchModel.GetApplyingGuildModelList();
            guildListScrollView.SetJoinRequestView();
            guildListScrollView.UpdateGuildListView(guildSearchModel.ViewType, applyingGuildModelList);
        }
        
        /// <summary>
        /// An empty or null name sends no request and leaves the view unchanged.
        /// </summary>
        public void OnClickSearchByGuildNameButton(string guildName)
        {            
            if (string.IsNullOrEmpty(guildName))
            {
                return;
            }
            // The view type switches to Search before the request, so it stays Search even if no
            // success callback arrives.
            guildSearchModel.SetViewType(GuildSearchViewType.Search);
            
            Action<GuildSearchRes> onSuccess = (res) => 
            {
                guildSearchModel.SetSearchResultGuildModelList(res.guildDataList);
                guildListScrollView.SetNameSearchResultView();
                guildListScrollView.UpdateGuildListView(guildSearchModel.ViewType, guildSearchModel.GuildModelList);
            };
            api.ExecGuildNameSearch(guildName, onSuccess);
        }
        
        public void OnClickSearchByConditionsButton(int gvgTimeType, int[] gvgTimeTypeArray, int styleType, int gvgJoinType, int actionType, PopupView popupView)
        {
            // The conditions popup is closed before the search starts, and the model keeps the
            // single gvgTimeType for the next time the popup opens, while the request uses
            // gvgTimeTypeArray.
            OnHidePopup(popupView, null, null);
            
            guildSearchModel.SetConditions(gvgTimeType, styleType, gvgJoinType, actionType);
            guildSearchModel.SetViewType(GuildSearchViewType.Search);

            Action<GuildSearchRes> onSuccess = (res) => 
            {
                guildSearchModel.SetSearchResultGuildModelList(res.guildDataList);
                guildListScrollView.SetConditionSearchResultView();
                guildListScrollView.UpdateGuildListView(guildSearchModel.ViewType, guildSearchModel.GuildModelList);
            };

            // Values of zero or less mean no filter: style and join become -1 and action becomes
            // an empty array. For example, styleType 0 sends -1, and actionType 3 sends {3}.
            int styleTypeTemp = styleType <= 0 ? -1 : styleType;
            int gvgJoinTypeTemp = gvgJoinType <= 0 ? -1 : gvgJoinType;
            int[] actionTypeTemp = actionType <= 0 ? new int[]{} : new int[]{ actionType };
            
            api.ExecGuildConditionsSearch(gvgTimeTypeArray, styleTypeTemp, gvgJoinTypeTemp, actionTypeTemp, onSuccess);
        }
        
        public void OnClickShowConditionPopupButton(string pagePopUpName)
        {
            OnShowPopup(pagePopUpName, guildSearchModel.GetConditions(), null);
        }
        
        public void OnClickJoinRequestButton(int guildDataId, string guildName, bool isAutoAccept)
        {
            // On an auto-accepted join the player is already a member, so the GvG start
            // notifications are removed and the screen moves to the own guild top; otherwise the
            // model marks the guild as requested and the list is redrawn.
            Action onSuccess = () =>
            {
                if (isAutoAccept)
                {
                    SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveGvgBattleStartTimeLocalNotifications();
                    extension.TransitionToGuildTopSceneAsOwnGuild();
                }
                else
                {
                    guildSearchModel.UpdateGuildListWhenJoinRequest(guildDataId);
                    guildListScrollView.UpdateGuildListView(guildSearchModel.ViewType, guildSearchModel.GuildModelList);
                }
            };
            
            // ExistsApplyingGuild is passed so the API call knows whether a request to another
            // guild is still pending.
            api.ExecJoinRequest(guildDataId, guildName, isAutoAccept, guildSearchModel.ExistsApplyingGuild, onSuccess);
        }
        
        public void OnClickJoinRequestCancelButton(int guildDataId, string guildName)
        {
            Action onSuccess = () =>
            {
                // After a cancel the model's list is updated and the scroll view switches back to
                // the recommend header.
                guildSearchModel.UpdateGuildListWhenJoinRequestCancel();
                guildListScrollView.SetRecommendView();
                guildListScrollView.UpdateGuildListView(guildSearchModel.ViewType, guildSearchModel.GuildModelList);
            };
            
            api.ExecJoinRequestCancel(guildDataId, guildName, onSuccess);
        }
        
        public void OnClickGuildInformationButton(int guildDataId)
        {
            extension.TransitionToGuildTopScene(guildDataId);
        }

        /// <summary>
        /// Paging only moves the scroll view and sends no new request.
        /// </summary>
        public void OnPagerPrevArrowClicked()
        {
            guildListScrollView.PrevPage();
        }

        public void OnPagerNextArrowClicked()
        {
            guildListScrollView.NextPage();
        }
    }
}
