/*
 * Shows a guild's title history. Initialize stores the guild id, Start loads the guild and then
 * its title list, and after one frame the history list parts are filled from a
 * GuildTitleHistoryModel. The two requests run one after the other, because the title request
 * takes the guild model that the first request returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Model.Guild;
using Alice.View.Guild;
using UnityEngine;

namespace Alice.Controller.Guild
{

    public class GuildHistoryListController : BaseGuildController
    { 
        /// <summary>
        /// Assigned outside this code, such as in the Unity inspector, since it is a public field
        /// with no assignment here.
        /// </summary>
        public GuildHistoryListParts guildHistoryListParts;
      
        public class InitialData : Common.BaseController.BaseInitialData
        {
            public int guildDataId;
            public InitialData(int guildDataId)
            {
                this.guildDataId = guildDataId;
            }
        }
   	
        private GuildTitleHistoryModel guildTitleHistoryModel;
        
        /// <summary>
        /// Keeps its default of 0 if Initialize receives data that is not InitialData, and that 0
        /// is then used as the guild id.
        /// </summary>
        private int initialGuildDataId;

        protected override bool IsAutoTransition { get { return false; } }

        public override void Initialize(Common.BaseController.BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            initialGuildDataId = initialData.guildDataId;
        }
        
        private IEnumerator Start()
        {
            Action<GuildTitleHistoryModel> callback = (model) => { guildTitleHistoryModel = model; };
            // The model arrives through the callback; the view is filled only after it is set and
            // one frame has ended.
            yield return StartCoroutine(InitializeModel(initialGuildDataId, callback));
            
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
            
            InitializeView(guildTitleHistoryModel);
        }

        /// <summary>
        /// The guild is loaded first, then its title list.
        /// </summary>
        private IEnumerator InitializeModel(int guildDataId, Action<GuildTitleHistoryModel> callback)
        {
            GuildModel guildModel = null;
            bool hasInitializedGuildModel = false;
            // The completion flag is raised in the callback, so the WaitUntil below resumes only
            // after the response.
            api.GetGuildModelByGuildDataId(guildDataId, false, (GuildModel model) =>
            {
                guildModel = model;
                hasInitializedGuildModel = true;
            });
            
            List<GuildTitleModel> guildTitleModelList = null;
            bool hasInitializedGuildTitleList = false;            
            // The title list is asked for the guild model, so it waits for that model first.
            yield return new WaitUntil(() => hasInitializedGuildModel);
            api.GetGuildTitleList(guildModel, (List<GuildTitleModel> model) =>
            {
                guildTitleModelList = model;
                hasInitializedGuildTitleList = true;
            });
            
            // The guild flag is already true at this point; in practice this wait depends on the
            // title list alone.
            yield return new WaitUntil(() => hasInitializedGuildTitleList && hasInitializedGuildModel);

            callback(GuildTitleHistoryModelFactory.Instance.Create(guildModel, guildTitleModelList));
        }

        private void InitializeView(GuildTitleHistoryModel guildTitleHistoryModel)
        {
            guildHistoryListParts.Initialize(guildTitleHistoryModel);
        }
    }
}
