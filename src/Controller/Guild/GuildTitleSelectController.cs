/*
 * Lets the player choose the guild's title and set it through the server. Start masks the screen
 * and runs InitializeModel, which fetches the guild's title list and builds a select model kept in
 * a field. Start then waits a frame, plays the entry animation and fills the list view. Choosing a
 * title opens a confirm popup for it. Confirming hides that popup, sends the set request, shows
 * the server's message in an OK popup and rebuilds the model and view from the own guild's current
 * title id.
 */
using Alice.ControllerExtension.Guild;
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View;
using Alice.View.Common;
using Alice.View.Guild;
using OkPopupData = Alice.View.Common.Popup.GeneralPopupView.InitData;
using Aries.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Guild
{
    public class GuildTitleSelectController : BaseGuildController, IGuildSetTitleEventHandler, IGuildTitleSelectEventHandler
    {
        /// <summary>
        /// Carries the guild whose titles are listed; it is the guild passed to the title list
        /// request.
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
        private GuildTitleListParts guildTitleListParts;
        [SerializeField]
        private Text titleText;

        private GuildTitleSelectModel guildTitleSelectModel;
        private GuildModel initialGuildModel;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        protected override Common.BaseController.BackType ViewBackType
        {
            get { return Common.BaseController.BackType.Guild; }
        }

        public override void Initialize(Common.BaseController.BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null) return;

            this.initialGuildModel = initialData.guildModel;
        }

        private IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);

            System.Action<GuildTitleSelectModel> callback = (model) =>
            {
                guildTitleSelectModel = model;
            };
            // The callback stores the built select model in guildTitleSelectModel before
            // InitializeView reads it.
            yield return this.StartCoroutine(InitializeModel(initialGuildModel, callback));

            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
            this.InitializeView(guildTitleSelectModel);
        }

        private IEnumerator InitializeModel(GuildModel guildModel, System.Action<GuildTitleSelectModel> callback)
        {
            var ownGuildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();
            // When the own guild record reports that the player has no affiliation, the transition
            // to the not-affiliation scene starts, and the coroutine still goes on to fetch the
            // title list.
            if (ownGuildModel.IsOwnGuild && !ownGuildModel.IsAffiliation)
            {
                extension.TransitionToNotAffiliationScene();
            }

            var guildTitleModelList = new List<GuildTitleModel>();
            var hasInitializedGuildTitleList = false;
            api.GetGuildTitleList(guildModel, (model) =>
            {
                guildTitleModelList = model;
                hasInitializedGuildTitleList = true;
            });
            // Waits until the API callback has delivered the title list and set the flag.
            yield return new WaitUntil(() => hasInitializedGuildTitleList);

            callback(AriesSingleton<GuildTitleSelectModelFactory>.Instance.Create(guildModel, guildTitleModelList));
        }

        private void InitializeView(GuildTitleSelectModel guildTitleSelectModel)
        {
            this.titleText.text = "設定公會稱號";
            this.guildTitleListParts.Initialize(guildTitleSelectModel);
        }

        /// <summary>
        /// Builds a new title list from the own guild's current title id and the list already held,
        /// so no new list request is made. The select model and the view are then rebuilt from that
        /// list. Start must have set guildTitleSelectModel first.
        /// </summary>
        private void refresh()
        {
            var guildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();
            var guildTitleModelList = AriesSingleton<GuildTitleModelFactory>.Instance.CreateList(guildModel.GuildDataModel.CurrentGuildTitleMstId, this.guildTitleSelectModel.GuildTitleModelList);
            this.guildTitleSelectModel = AriesSingleton<GuildTitleSelectModelFactory>.Instance.Create(guildModel, guildTitleModelList);
            this.InitializeView(this.guildTitleSelectModel);
        }

        /// <summary>
        /// The id comes from the clicked list entry. It is looked up in the select model so that
        /// the confirm popup receives the full title model.
        /// </summary>
        public void OnClickGuildSelectTitleConfirmPopupButton(int guildTitleMstId)
        {
            var guildTitleModel = guildTitleSelectModel.GetGuildTitleModelByGuildTitleMstId(guildTitleMstId);
            OnShowPopup("GuildTitleSelectConfirmPopup", new GuildTitleSelectConfirmPopupView.InitialData
            {
                guildTitleModel = guildTitleModel,
            });
        }

        /// <summary>
        /// Hides the popup before sending the request. On success, the message returned by the
        /// server is shown in the shared OK popup, and refresh then applies the newly set current
        /// title to the list.
        /// </summary>
        public void OnClickGuildSetTitleButton(int guildTitleMstId, PopupView popupView)
        {
            OnHidePopup(popupView);
            api.ExecSetGuildTitle(guildTitleMstId, (message) =>
            {
                // ポップアップ表示
                Common.BaseController.Instance.OnShowPopup<OkPopupData>(CommonOKPopupName
                    , new OkPopupData(message));
                this.refresh();
            });
        }
    }
}
