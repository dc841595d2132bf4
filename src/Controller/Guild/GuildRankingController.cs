/*
 * Drives the guild ranking screen. On start it fetches the player's own guild, builds a
 * GuildRankingModel from it and loads the first ranking page; only then does it build the view and
 * play the transition-in. Every later interaction follows the same pattern: switching between the
 * all-guild and own-guild views, changing the rank or period filter, and paging. Each one updates
 * the shared model first, sends ExecGetGuildRanking with the model's current period, mode, rank
 * and page, and refreshes GuildRankingParts from the response callback. The isOwnGuildMode flag
 * decides whether requests carry the filter rank or the own guild's last rank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.EventHandler.Guild;
using Alice.Model.Common;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Guild;
using Alice.Net.Http.User;
using Alice.View.Common;
using Alice.View.GuildRanking;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;

namespace Alice.Controller.Guild
{
    /// <summary>
    /// ギルド用統合ランキング画面
    /// </summary>
    public class GuildRankingController : BaseGuildController
                                                ,IPagerEventHandler
                                                ,IGuildInformationhEventHandler
                                                ,IGuildRankingEventHandler
    {
        /// <summary>
        /// Returns false because Start calls StartTransitionInAnimation itself, once the ranking
        /// data has arrived and the view is built.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }

        [SerializeField]
        GuildRankingParts guildRankingParts;

        /// <summary>
        /// Shared by every handler and null until InitializeModel creates it, so the click handlers
        /// rely on Start having finished loading.
        /// </summary>
        GuildRankingModel guildRankingModel;

        /// <summary>
        /// Stays false until the switch button selects a mode other than AllRanking. GetRequestRank
        /// reads it to choose which rank a request carries.
        /// </summary>
        bool isOwnGuildMode;

        /// <summary>
        /// Rank sent with ranking requests: the own guild's last rank in the own-guild view, else the filter rank
        /// </summary>
        int GetRequestRank()
        {
            return isOwnGuildMode ? guildRankingModel.OwnGuildDataModel.LastRank : guildRankingModel.Rank;
        }

        /// <summary>
        /// The model coroutine must finish before InitializeView runs, so the view always receives
        /// a populated model. One frame then ends before the transition-in starts.
        /// </summary>
        IEnumerator Start()
        {
            // Covers the screen with a transition mask showing quest tips while the guild and
            // ranking requests run.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            Action<GuildRankingModel> callback = (model) =>
            {
                guildRankingModel = model;
            };

            yield return StartCoroutine(InitializeModel(callback));

            InitializeView(guildRankingModel);

            // Lets the freshly built list render once before the transition animation plays.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        /// <summary>
        /// ギルドランキングのModelを初期化します
        /// </summary>
        IEnumerator InitializeModel(Action<GuildRankingModel> callback)
        {
            // The two requests run one after the other because the ranking request needs the own
            // guild's data. Each step blocks on a flag that its response callback sets.
            bool hasInitializedGuildModel = false;
            GuildDataModel ownGuildDataModel = null;

            GuildApi.GetGuildData((res) =>
            {
                ownGuildDataModel = AriesSingleton<GuildDataModelFactory>.Instance.Create(res.guildData);
                hasInitializedGuildModel = true;
            }, null, false);

            yield return new WaitUntil(() => hasInitializedGuildModel);


            bool hasFinishedGetAllGuildRanking = false;

            // Assigned to the field rather than a local so the response lambda below writes into
            // the same instance. Its initial period, mode, rank and page are the ones the factory
            // gives it.
            guildRankingModel = AriesSingleton<GuildRankingModelFactory>.Instance.Create(ownGuildDataModel);

            Action<int, List<GuildRankingGuildModel>> callbackWhenAllGuild =
                (maxPageNo, list) =>
                {
                    guildRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                    
                    hasFinishedGetAllGuildRanking = true;
                };

            // This first request sends the filter rank directly. That equals GetRequestRank here
            // because isOwnGuildMode starts false.
            api.ExecGetGuildRanking(guildRankingModel.Period,
                                        guildRankingModel.Mode,
                                        guildRankingModel.Rank,
                                        guildRankingModel.PageNo,
                                        ownGuildDataModel,
                                        callbackWhenAllGuild);

            yield return new WaitUntil(() => hasFinishedGetAllGuildRanking);

            // Hands Start the same instance that is already stored in the field.
            callback(guildRankingModel);
        }

        /// <summary>
        /// ギルドランキング画面を初期化します
        /// </summary>
        void InitializeView(GuildRankingModel guildRankingModel)
        {
            // Called again by the switch handler on each mode change, before the new list arrives.
            guildRankingParts.Initialize(guildRankingModel);

            guildRankingParts.SetFilterButtonText(guildRankingModel);

            guildRankingParts.UpdateListView(guildRankingModel);
        }
        
        #region Click

        public void OnClickGuildInformationButton(int guildDataId)
        {
            // Leaves the ranking for the selected guild's top screen, identified by guildDataId.
            extension.TransitionToGuildTopScene(guildDataId);
        }

        public void OnClickGuildRankingSwitchVIewButton(GuildRankingModel.ModeType modeType)
        {
            guildRankingModel.SetModeType(modeType);
            // Any mode other than AllRanking counts as the own-guild view. For example, after
            // switching to such a mode with an own-guild LastRank of 3, later requests send rank 3
            // whatever the filter rank is.
            isOwnGuildMode = modeType != GuildRankingModel.ModeType.AllRanking;

            // Resets the parts for the new mode at once; the list itself is refreshed only when
            // the response arrives.
            guildRankingParts.Initialize(guildRankingModel);

            Action<int, List<GuildRankingGuildModel>> callbackWhenAllGuild = (maxPageNo, list) =>
            {
                guildRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                guildRankingParts.UpdateListView(guildRankingModel);
            };

            // Makes the same choice as GetRequestRank, but decides it from modeType directly.
            int rank = modeType == GuildRankingModel.ModeType.AllRanking ? guildRankingModel.Rank : guildRankingModel.OwnGuildDataModel.LastRank;
            api.ExecGetGuildRanking(guildRankingModel.Period,
                                        guildRankingModel.Mode,
                                        rank,
                                        guildRankingModel.PageNo,
                                        guildRankingModel.OwnGuildDataModel,
                                        callbackWhenAllGuild);
        }

        public void OnClickShowGuildRankSortingPopupButton()
        {
            // The popup receives the current rank so it opens on the active selection, together
            // with the guild config.
            GuildRankSortingPopupParts.InitialData initialData = new GuildRankSortingPopupParts.InitialData(guildRankingModel.Rank, guildRankingModel.GuildConfigModel);
            OnShowPopup("GuildRankSortingPopupParts", initialData);
        }

        public void OnClickShowGuildPeriodSortingPopupButton()
        {
            // Same as the rank popup, but with the current period as the starting selection.
            GuildPeriodSortingPopupParts.InitialData initialData = new GuildPeriodSortingPopupParts.InitialData(guildRankingModel.Period, guildRankingModel.GuildConfigModel);
            OnShowPopup("GuildPeriodSortingPopupParts", initialData);
        }

        public void OnClickRankingSortingByRankButton(int rank, PopupView popupView)
        {
            // The popup closes before the request is sent, so it is gone while the new page loads.
            OnHidePopup(popupView);

            // In the own-guild view the stored rank does not change the request, because
            // GetRequestRank sends LastRank there. It takes effect once the view switches back to
            // AllRanking, whose request uses Rank.
            guildRankingModel.SetRank(rank);
            // The filter label changes immediately, before the server answers.
            guildRankingParts.SetFilterButtonText(guildRankingModel);

            Action<int, List<GuildRankingGuildModel>> callbackWhenAllGuild = (maxPageNo, list) =>
            {
                guildRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                guildRankingParts.UpdateListView(guildRankingModel);
            };

            api.ExecGetGuildRanking(guildRankingModel.Period,
                                        guildRankingModel.Mode,
                                        GetRequestRank(),
                                        guildRankingModel.PageNo,
                                        guildRankingModel.OwnGuildDataModel,
                                        callbackWhenAllGuild);
        }

        public void OnClickRankingSortingByPeriodButton(GuildRankingModel.PeriodType periodType, PopupView popupView)
        {
            OnHidePopup(popupView);

            // The period is stored before the request is built, so the request below already
            // carries the new period.
            guildRankingModel.SetPeriodType(periodType);
            guildRankingParts.SetFilterButtonText(guildRankingModel);

            Action<int, List<GuildRankingGuildModel>> callbackWhenAllGuild = (maxPageNo, list) =>
            {
                guildRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                guildRankingParts.UpdateListView(guildRankingModel);
            };

            api.ExecGetGuildRanking(guildRankingModel.Period,
                                        guildRankingModel.Mode,
                                        GetRequestRank(),
                                        guildRankingModel.PageNo,
                                        guildRankingModel.OwnGuildDataModel,
                                        callbackWhenAllGuild);
        }

        public void OnPagerPrevArrowClicked()
        {
            // The page number changes before the request, so the request asks for the new page.
            // The parts move back a page only in the callback, after that page's data is in the
            // model.
            guildRankingModel.PrevPage();

            Action<int, List<GuildRankingGuildModel>> callbackWhenAllGuild = (maxPageNo, list) =>
            {
                guildRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);

                // Runs after the model holds the new list and maxPageNo, so the parts read the
                // fetched page.
                guildRankingParts.PrevPage(guildRankingModel);
            };

            api.ExecGetGuildRanking(guildRankingModel.Period,
                                        guildRankingModel.Mode,
                                        GetRequestRank(),
                                        guildRankingModel.PageNo,
                                        guildRankingModel.OwnGuildDataModel,
                                        callbackWhenAllGuild);
        }

        public void OnPagerNextArrowClicked()
        {
            // Mirrors the previous-page handler, using NextPage on both the model and the parts.
            guildRankingModel.NextPage();
            
            Action<int, List<GuildRankingGuildModel>> callbackWhenAllGuild = (maxPageNo, list) =>
            {
                guildRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);

                guildRankingParts.NextPage(guildRankingModel);
            };

            api.ExecGetGuildRanking(guildRankingModel.Period,
                                        guildRankingModel.Mode,
                                        GetRequestRank(),
                                        guildRankingModel.PageNo,
                                        guildRankingModel.OwnGuildDataModel,
                                        callbackWhenAllGuild);
        }

        #endregion
    }
}
