/*
 * Builds the guild-versus-guild event top screen. Start first fetches the event data and leaves
 * for the guild top if the event state is None. It then fetches the player's own guild and the
 * mini tutorial state in parallel, and finally creates the guild ranking model and loads its first
 * all-guild page. The button handlers mostly open popups or start scene transitions that carry
 * gvgEventTopModel along. The ranking handlers share guildGvgEventRankingModel and
 * gvgEventGuildRankingParts: each one changes the model's mode or page, requests that page through
 * api.ExecGetGvgEventGuildRanking, and pushes the response into the model before refreshing the
 * popup's list parts.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.Guild;
using Alice.ControllerExtension;
using Alice.ControllerExtension.Guild;
using Alice.EventHandler.Guild;
using Alice.EventHandler.GvgEvent;
using Alice.View.Common.Popup;
using Alice.View.GvgEvent;
using Alice.Model.Mst;
using Alice.Model.Guild;
using Alice.Model.GvgEvent;
using Alice.Model.GvgEventReward;
using Alice.Model.Tutorial;
using Alice.Model;
using Alice.Net.Http.GvgEvent;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.GvgEvent
{
    public class GvgEventTopController : BaseGuildController, IGuildInformationhEventHandler, IGvgEventEventHandler,
        IGvgEventGuildRankingEventHandler, IGvgEventRewardListEventHandler
    {
        const int howToPlayGvgEventPopUpPartImageNum = 3;
        const string gvgEventBattleListUpdate = "GvgEventBattleListUpdate";

        [SerializeField]
        GvgEventTopView gvgEventTopView;

        GuildControllerApiExtension guildControllerApiExtension;
        /// <summary>
        /// Set only by the GetGuildOwnModel success callback in Start;
        /// OnUltimateBattleDetailButtonClicked reads its GuildDataModel, so that button relies on
        /// this fetch having finished.
        /// </summary>
        GuildModel ownGuildModel;
        bool hasGuildReleased;

        /// <summary>
        /// Created in InitializeGuildRankingModel, which runs only after all Start requests
        /// succeed; the ranking switch and pager handlers dereference it, so they rely on Start
        /// having reached that point.
        /// </summary>
        GuildGvgEventRankingModel guildGvgEventRankingModel;

        List<GvgEventBattleListModel> gvgEventBattleListModel;

        /// <summary>
        /// Replaced from the popup argument by every ranking handler; the response callbacks read
        /// this field rather than a local, so a response is applied to whichever parts were
        /// assigned last when it arrives.
        /// </summary>
        GvgEventGuildRankingParts gvgEventGuildRankingParts;
        /// <summary>
        /// Holds the event data from the GetGvgEventData response; its GuildDataId goes with every
        /// ranking request, and the whole model is handed to the ranking and battle list scenes.
        /// </summary>
        GvgEventTopModel gvgEventTopModel;

        // 他画面が渡す遷移値
        public static BaseController.BackType backType;

        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        void Awake()
        {
            // Assigned before base.Awake runs, so anything base.Awake does with ViewBackType
            // already sees NoChange.
            ViewBackType = BackType.NoChange;
            base.Awake();
        }

        /// <summary>
        /// Unity function Start
        /// </summary>
        private IEnumerator Start()
        {
            bool isOwnGuildModelReceivedFinished = false;
            bool isMiniTutorialModelReceivedFinished = false;
            bool isGvgEventDataReceivedFinished = false;
            bool isGuildRankingModelInitialized = false;

            // Runs as a nested coroutine, so the guild and tutorial requests below start only
            // after the event data response has arrived and this callback has run.
            yield return InitGvgEventData((GvgEventTopModel model) =>
            {
                // Set use model to global state
                gvgEventTopModel = model;

                // When the event is out of period, go to the guild top screen.
                if (gvgEventTopModel.EventStateType == GvgEventStateType.None)
                {
                    // The return leaves isGvgEventDataReceivedFinished false, so for an
                    // out-of-period event Start never passes the first WaitUntil and the ranking
                    // model is not created.
                    OnHeaderGuildButtonClicked();
                    return;
                }

                isGvgEventDataReceivedFinished = true;
            });

            Aries.Common.AriesSingleton<GuildOwnModelRepository>.Instance.GetGuildOwnModel(
                    (GuildModel guildModel) =>
                    {
                        ownGuildModel = guildModel;
                        isOwnGuildModelReceivedFinished = true;
                    },
                    (System.Collections.Generic.IEnumerable<Aries.Http.TelvonexResError> errorList) =>
                    {
                        OnShowErrorPopup(errorList);
                    },
                    true
                );

            // On failure the error popup is shown and the flag stays false, so Start keeps
            // waiting at the WaitUntil below.
            Aries.Common.AriesSingleton<GuildTutorialModelRepository>.Instance.GetMiniTutorialModel(
                (MiniTutorialModel miniTutorialModel) =>
                {
                    hasGuildReleased = miniTutorialModel.HasGuildReleased;
                    isMiniTutorialModelReceivedFinished = true;
                },
                (System.Collections.Generic.IEnumerable<Aries.Http.TelvonexResError> errorList) =>
                {
                    OnShowErrorPopup(errorList);
                }
            );

            // The guild and tutorial requests run concurrently; this waits for both of them plus
            // the event data flag, in whatever order they finish.
            yield return new WaitUntil(() => isOwnGuildModelReceivedFinished && isMiniTutorialModelReceivedFinished && isGvgEventDataReceivedFinished);

            // The ranking model is built from gvgEventTopModel.GuildDataId, which is why it starts
            // only after the event data is in.
            StartCoroutine(InitializeGuildRankingModel(() => { isGuildRankingModelInitialized = true; }));

            yield return new WaitUntil(() => isGuildRankingModelInitialized);
        }

        /// <summary>
        /// Turns the callback-based GetGvgEventData call into a coroutine: the response builds a
        /// fresh GvgEventTopModel in a local, the coroutine polls a flag until then, and only after
        /// that hands the model to the caller. On an error only OnShowErrorPopup runs, the flag
        /// stays false and the callback is not invoked.
        /// </summary>
        IEnumerator InitGvgEventData(System.Action<GvgEventTopModel> callback)
        {
            // This local shadows the field of the same name; the field is set only by the caller's
            // callback.
            GvgEventTopModel gvgEventTopModel = default(GvgEventTopModel);
            bool isGvgEventDataReceivedFinished = false;
            GvgEventApi.GetGvgEventData(
                (GetGvgEventDataRes gvgEventDataRes) =>
                {
                    // Re-create model
                    gvgEventTopModel = new GvgEventTopModel(gvgEventDataRes);
                    isGvgEventDataReceivedFinished = true;
                }, OnShowErrorPopup);

            // Wait 
            yield return new UnityEngine.WaitUntil(() => isGvgEventDataReceivedFinished == true);

            // Return
            callback.Invoke(gvgEventTopModel);
        }

        /// <summary>
        /// メソッド: OnClickGvgEventGuildRankingSwitchViewButton
        /// description ランキング表示切り替えボタンがクリックされた時の処理
        /// </summary>
        public void OnClickGvgEventGuildRankingSwitchViewButton(GuildGvgEventRankingModel.ModeType modeType,
                                                                GvgEventRankingPopUpParts gvgEventRankingPopUpParts)
        {
            // The mode is changed and the popup initialized from the model before the request, and
            // the list is filled only when the response arrives; the request uses whatever PageNo
            // the model has after SetModeType.
            guildGvgEventRankingModel.SetModeType(modeType);
            gvgEventRankingPopUpParts.Initialize(guildGvgEventRankingModel);
            gvgEventGuildRankingParts = gvgEventRankingPopUpParts.gvgEventGuildRankingParts;

            System.Action<int, List<GuildGvgEventRankingGuildModel>> callbackWhenAllGuild =
            (int maxPageNo, List<GuildGvgEventRankingGuildModel> list) =>
            {
                guildGvgEventRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                // Initialize runs again because maxPageNo and the list only change in this
                // callback; UpdateListView then redraws the rows.
                gvgEventGuildRankingParts.Initialize(guildGvgEventRankingModel);
                gvgEventGuildRankingParts.UpdateListView(guildGvgEventRankingModel);
            };

            api.ExecGetGvgEventGuildRanking(modeType, gvgEventTopModel.GuildDataId, guildGvgEventRankingModel.PageNo, callbackWhenAllGuild);
        }

        /// <summary>
        /// メソッド: OnEventGvgPagerPrevArrowClicked
        /// description ページ戻るボタンの処理
        /// </summary>
        public void OnEventGvgPagerPrevArrowClicked(GvgEventRankingPopUpParts gvgEventRankingPopUpParts)
        {
            gvgEventGuildRankingParts = gvgEventRankingPopUpParts.gvgEventGuildRankingParts;

            // Set prev page.
            guildGvgEventRankingModel.PrevPage();

            // The page is moved on the model before the request, so the request below carries the
            // new PageNo; the parts' PrevPage then renders the response.
            System.Action<int, List<GuildGvgEventRankingGuildModel>> callbackWhenAllGuild =
                (int maxPageNo, List<GuildGvgEventRankingGuildModel> list) =>
                {
                    guildGvgEventRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                    gvgEventGuildRankingParts.PrevPage(guildGvgEventRankingModel);
                };

            // Keeps the model's current Mode, so paging stays within the mode chosen by the switch
            // button, or AllRanking from initialization.
            api.ExecGetGvgEventGuildRanking(guildGvgEventRankingModel.Mode, gvgEventTopModel.GuildDataId,
                                            guildGvgEventRankingModel.PageNo, callbackWhenAllGuild);
        }

        /// <summary>
        /// メソッド: OnEventGvgPagerNextArrowClicked
        /// description ページ進むボタンの処理
        /// </summary>
        public void OnEventGvgPagerNextArrowClicked(GvgEventRankingPopUpParts gvgEventRankingPopUpParts)
        {
            gvgEventGuildRankingParts = gvgEventRankingPopUpParts.gvgEventGuildRankingParts;

            // Set next page.
            guildGvgEventRankingModel.NextPage();

            // Mirrors the previous-page handler, with NextPage called on both the model and the
            // parts.
            System.Action<int, List<GuildGvgEventRankingGuildModel>> callbackWhenAllGuild =
                (int maxPageNo, List<GuildGvgEventRankingGuildModel> list) =>
                {
                    guildGvgEventRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                    gvgEventGuildRankingParts.NextPage(guildGvgEventRankingModel);
                };

            api.ExecGetGvgEventGuildRanking(guildGvgEventRankingModel.Mode, gvgEventTopModel.GuildDataId,
                                            guildGvgEventRankingModel.PageNo, callbackWhenAllGuild);
        }

        /// <summary>
        /// メソッド: OnClickGuildInformationButton
        /// description ギルド詳細へ遷移
        /// </summary>
        public void OnClickGuildInformationButton(int guildDataId)
        {
            // Uses the extension member, while OnGuildDetailButtonClicked adds its own component
            // for the same transition.
            extension.TransitionToGuildTopScene(guildDataId);
        }

        /// <summary>
        /// メソッド: OnClickRewardTabSwitchViewButton
        /// description 報酬リスト表示切り替えタブの処理
        /// </summary>
        public void OnClickRewardTabSwitchViewButton(GvgEventRewardModel.GvgEventRewardType gvgEventRewardType,
                                                     GvgEventRewardListPopUpParts gvgEventRewardListPopUpParts)
        {
            gvgEventRewardListPopUpParts.SetUI(gvgEventRewardType);
        }

        public void OnGvgEventRewardMstListButtonClicked()
        {
        }

        public void OnHowToPlayButtonClicked()
        {
            // The image count constant is the only value passed to the popup.
            HowToPlayGvgEventPopUpParts.InitialData initialData =
                new HowToPlayGvgEventPopUpParts.InitialData(howToPlayGvgEventPopUpPartImageNum);
            OnShowPopup("HowToPlayGvgEventPopUpParts", initialData);
        }

        public void OnRuleButtonClicked()
        {
            GvgEventRulePopUpParts.InitialData initialData = new GvgEventRulePopUpParts.InitialData();
            OnShowPopup("GvgEventRulePopUpParts", initialData);
        }

        public void OnRankingButtonClicked()
        {
            GvgEventRankingController.InitialData initialData = new GvgEventRankingController.InitialData
            {
                gvgEventTopModel = this.gvgEventTopModel
            };

            // The current gvgEventTopModel travels to the ranking scene in InitialData, so that
            // scene starts from the data this screen already fetched.
            OnTransitionSceneStart<GvgEventRankingController>(AppDefine.SceneType.GvgEventRanking.ToString(), initialData, null, TransitionTime);
        }

        public void OnBattleListButtonClicked()
        {
            // The repository is told that the battle result button was clicked before the scene
            // transition starts.
            Aries.Common.AriesSingleton<GvgEventTopModelRepository>.Instance.SetUltimateBattleResultButtonClicked();

            GvgEventMainBattleListController.InitialData initialData = new GvgEventMainBattleListController.InitialData
            {
                gvgEventTopModel = this.gvgEventTopModel
            };

            OnTransitionSceneStart<GvgEventMainBattleListController>(AppDefine.SceneType.GvgEventMainBattleList.ToString(), initialData, null, TransitionTime);
        }

        public void OnEntryConfirmButtonClicked()
        {
            // isNotEntry picks both the question text (join versus withdraw) and the flag sent to
            // EntryGvgEvent, so the popup wording and the request agree.
            bool isNotEntry = this.gvgEventTopModel.EntryStatus == GvgEventEntryStatus.NotEntry;

            // Set message depends on setting status.
            string text = isNotEntry ? "要參加大競技場嗎？" : "要解除參加大競技場嗎？";

            // Show popup
            var model = new GeneralPopupView.InitData(text, () =>
            {
                // The entry request is sent from the popup's action, not when the popup opens.
                GvgEventApi.EntryGvgEvent(isNotEntry, (GvgEventApi.EntryGvgEventRes res) =>
                {
                    // On success the transition targets this GameObject's own scene, so the top
                    // screen is shown again rather than left.
                    OnTransitionSceneStart(gameObject.scene.name, true);
                }, OnShowErrorPopup);
            }, null);
            OnShowPopup("GvgEventEntryQuestionPopup", model);
        }

        public void OnUltimateBattleDetailButtonClicked()
        {
            // Reads ownGuildModel, which is null until the own-guild request in Start has
            // succeeded.
            GvgEventVersusItemPopupView.InitialData initialData = new GvgEventVersusItemPopupView.InitialData
            {
                gvgEventSelectionScheduleModel = this.gvgEventTopModel.SelectionScheduleModel,
                ownGuildDataId = ownGuildModel.GuildDataModel.GuildDataId,
            };

            OnShowPopup("GvgEventVersusItemPopup", initialData);
        }

        public void OnGuildDetailButtonClicked(int guildDataId)
        {
            // Each call adds another GuildControllerExtension to this GameObject before
            // transitioning.
            GuildControllerExtension ex = this.gameObject.AddComponent<GuildControllerExtension>();
            ex.TransitionToGuildTopScene(guildDataId);
        }

        public void OnClickRewardPopupOkButton()
        {
            // Both callbacks are null, so neither success nor failure is handled on this screen.
            GvgEventApi.UpdateUserEventCheckDataForGroundColiseum(null, null);
        }

        //
        // Private Method
        //

        /// <summary>
        /// メソッド: InitializeGuildRankingModel
        /// description [非同期]GuildGvgEventRankingModelの初期化
        /// </summary>
        private IEnumerator InitializeGuildRankingModel(System.Action callback)
        {
            bool isFinishedGetAllGuildRanking = false;
            int guildDataId = gvgEventTopModel.GuildDataId;
            // The model is created from the event data's guild id and replaces any model from an
            // earlier run.
            guildGvgEventRankingModel = Aries.Common.AriesSingleton<GuildGvgEventRankingModelFactory>.Instance.Create(guildDataId);

            System.Action<int, List<GuildGvgEventRankingGuildModel>> callbackWhenAllGuild =
                (int maxPageNo, List<GuildGvgEventRankingGuildModel> list) =>
                {
                    guildGvgEventRankingModel.SetGuildRankingGuildModelList(maxPageNo, list);
                    isFinishedGetAllGuildRanking = true;
                };

            // The first fetch always uses AllRanking with the new model's initial PageNo; the
            // switch button changes the mode later.
            api.ExecGetGvgEventGuildRanking(GuildGvgEventRankingModel.ModeType.AllRanking, guildDataId,
                                            guildGvgEventRankingModel.PageNo, callbackWhenAllGuild);

            // 全ギルドランキングの情報取得待ち
            yield return new WaitUntil(() => isFinishedGetAllGuildRanking == true);

            // The callback runs only after the response; if none arrives, Start keeps waiting for
            // isGuildRankingModelInitialized.
            callback();
        }
    }
}
