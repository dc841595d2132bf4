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
            // This overwrites the id set by Initialize, so the id passed in is never used.
            initialGuildDataId = 618;
            
            Action<GuildTitleHistoryModel> callback = (model) => { guildTitleHistoryModel = model; };
            yield return StartCoroutine(InitializeModel(initialGuildDataId, callback));
            
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
            
            InitializeView(guildTitleHistoryModel);
        }

        /// <summary>
        /// Both requests start together and the coroutine waits for both to finish.
        /// </summary>
        private IEnumerator InitializeModel(int guildDataId, Action<GuildTitleHistoryModel> callback)
        {
            GuildModel guildModel = null;
            bool hasInitializedGuildModel = false;
            api.GetGuildModelByGuildDataId(guildDataId, false, (GuildModel model) =>
            {
                guildModel = model;
                hasInitializedGuildModel = true;
            });
            
            List<GuildTitleModel> guildTitleModelList = null;
            bool hasInitializedGuildTitleList = false;            
            // guildModel is still null here unless the first callback has already run, because
            // both requests are sent before any waiting.
            api.GetGuildTitleList(guildModel, (List<GuildTitleModel> model) =>
            {
                guildTitleModelList = model;
                hasInitializedGuildTitleList = true;
            });
            
            yield return new WaitUntil(() => hasInitializedGuildTitleList && hasInitializedGuildModel);

            callback(GuildTitleHistoryModelFactory.Instance.Create(guildModel, guildTitleModelList));
        }

        private void InitializeView(GuildTitleHistoryModel guildTitleHistoryModel)
        {
            guildHistoryListParts.Initialize(guildTitleHistoryModel);
        }
    }
}
