/*
 * Loads and shows the title history of the player's own guild. Initialize keeps the guild model it
 * is given. Start then covers the screen with a transition mask and runs InitializeModel. That
 * coroutine either leaves for another guild's top scene, or fetches the guild's title list and
 * returns a built history model through a callback that stores it in a field. Only when that field
 * is set does Start wait a frame, start the entry animation and fill the list view.
 */
using Alice.ControllerExtension.Guild;
using Alice.Model.Guild;
using Alice.View.Common;
using Alice.View;
using Aries.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Guild
{
    public class GuildTitleHistoryController : BaseGuildController
    {
        /// <summary>
        /// Carries the guild whose title history is shown; if it is not the player's own guild, the
        /// screen redirects to that guild's top scene instead.
        /// </summary>
        public class InitialData : Common.BaseController.BaseInitialData
        {
            public GuildModel guildModel;

            public InitialData(GuildModel guildModel)
            {
                this.guildModel = guildModel;
            }
        }

        [SerializeField]
        private GuildTitleHistoryListParts guildTitleHistoryListParts;
        [SerializeField]
        private Text titleText;

        private GuildTitleHistoryModel guildTitleHistoryModel;
        private GuildModel initialGuildModel;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        protected override Common.BaseController.BackType ViewBackType
        {
            get { return Common.BaseController.BackType.Guild; }
        }

        /// <summary>
        /// Data of any other type is ignored, which leaves initialGuildModel unset.
        /// </summary>
        public override void Initialize(Common.BaseController.BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null) return;

            this.initialGuildModel = initialData.guildModel;
        }

        private IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);

            System.Action<GuildTitleHistoryModel> callback = (model) =>
            {
                guildTitleHistoryModel = model;
            };
            yield return this.StartCoroutine(InitializeModel(initialGuildModel, callback));
            // InitializeModel skips the callback when it redirects to another guild, so a null
            // model here means the scene is already leaving and nothing is drawn.
            if (guildTitleHistoryModel == null) yield break;

            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
            this.InitializeView(guildTitleHistoryModel);
        }

        private IEnumerator InitializeModel(GuildModel guildModel, System.Action<GuildTitleHistoryModel> callback)
        {
            var ownGuildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();
            // Titles are listed only for the player's own guild. For a guild whose id differs from
            // the own guild's id, that guild's top scene opens instead and no model is produced.
            if (ownGuildModel.GuildDataModel.GuildDataId != guildModel.GuildDataModel.GuildDataId)
            {
                extension.TransitionToGuildTopScene(guildModel.GuildDataModel.GuildDataId);
                yield break;
            }

            var guildTitleModelList = new List<GuildTitleModel>();
            var hasInitializedGuildTitleList = false;
            api.GetGuildTitleList(guildModel, (model) =>
            {
                guildTitleModelList = model;
                hasInitializedGuildTitleList = true;
            }
            );
            // Suspends until the API callback sets the flag, so the list is read only after it has
            // been delivered.
            yield return new WaitUntil(() => hasInitializedGuildTitleList);

            // The factory combines the guild model with the fetched titles into the model the list
            // parts are filled from.
            callback(AriesSingleton<GuildTitleHistoryModelFactory>.Instance.Create(guildModel, guildTitleModelList));
        }


        private void InitializeView(GuildTitleHistoryModel guildTitleHistoryModel)
        {
            this.titleText.text = "稱號紀錄";
            this.guildTitleHistoryListParts.Initialize(this.guildTitleHistoryModel);
        }
    }
}
