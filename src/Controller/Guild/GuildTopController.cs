/*
 * Drives the guild top screen for the player's own guild or for another guild, covering join
 * requests, per-user guild settings, banners and the arena tutorial flow. Start loads a
 * GuildTopModel through InitializeModel. Depending on whether a guild exists and whether the guild
 * feature is released, Start either leaves for MyPage or the not-affiliation scene, or sets the
 * banner and shows the view. For the own guild it also chains the mini tutorials. The button
 * handlers call the API and then update guildTopModel and guildInformation in place, or change
 * scene.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.Tutorial;
using Alice.ControllerExtension.Guild;
using Alice.ControllerExtension.Tutorial;
using Alice.EventHandler.Guild;
using Alice.EventHandler.Tutorial;
using Alice.Manager.Bgm;
using Alice.Manager.LocalPush;
using Alice.Model.Banner;
using Alice.Model.Guild;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Guild;
using Aries.Common;
using Aries.Http.Util;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.Controller.Guild
{
    public class GuildTopController : BaseGuildController, IGuildJoinRequestEventHandler, IGuildMemberListEventHandler,
       IGuildTopEventHandler, IGuildTutorialMovieListEventHandler, IGuildUserConfigEventHandler, IMiniTutorialConversationPopupEventHandler, IMiniTutorialAButtonEventHandler
    {
        /// <summary>
        /// Carries the guild id to open. An id of zero or less means the own guild, because
        /// InitializeModel only looks up another guild for positive ids.
        /// </summary>
        public class InitialData : Common.BaseController.BaseInitialData
        {
            public int guildDataId;

            public InitialData(int guildDataId)
            {
                this.guildDataId = guildDataId;
            }
        }

        [SerializeField]
        private GuildInformation guildInformation;
        [SerializeField]
        private GameObject guildInformationObj;
        [SerializeField]
        private TransitionSceneButton bannerTransitionSceneButton;
        [SerializeField]
        private bool isBanner = true;

        private GuildTopModel guildTopModel;
        private int initialGuildDataId;
        /// <summary>
        /// Holds the own guild's id for the tutorial movie scene. InitializeModel sets it only when
        /// the own guild is shown; otherwise it stays null.
        /// </summary>
        private InitialData initialData;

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
            // The local initialData hides the field of the same name, so only the id is kept here.
            // Data of another type leaves the id at zero, which opens the own guild.
            if (initialData == null) return;
            this.initialGuildDataId = initialData.guildDataId;
        }

        private IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);
            BgmManager.PlayCommon();

            System.Action<GuildTopModel> callback = (model) =>
                {
                    this.guildTopModel = model;
                };
            // The callback assigns guildTopModel before the checks below read it.
            yield return this.StartCoroutine(InitializeModel(initialGuildDataId, callback));

            // If no guild exists, transition to MyPage
            if (guildTopModel.GuildModel.Exists == false && guildTopModel.MiniTutorialModel.HasGuildReleased == false)
            {
                // Reached only when the player has no guild and the mini tutorial model reports
                // the guild feature as not released.
                extension.TransitionToMyPageScene();
                yield break;
            }
            // Runs before the affiliation check, so the banner is also set up for a guildless
            // player who has the feature released, just before that player is sent to the
            // not-affiliation scene.
            SetBannerView();

            if (!guildTopModel.GuildModel.Exists)
            {
                extension.TransitionToNotAffiliationScene();
                yield break;
            }

            if (guildTopModel.GuildModel.IsOwnGuild == true)
            {
                // Started without waiting, so the header update runs alongside the entry
                // animation.
                StartCoroutine(this.AsyncUpdateHeader());
            }
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();

            InitializeView(guildTopModel);

            if (this.guildTopModel.GuildModel.IsOwnGuild)
            {
                // A non-null result means the after-join tutorial still has to be shown.
                var initData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.AfterJoinGuildTutorial);
                if (initData != null)
                {
                    OnShowPopup("MiniTutorialPopupParts", initData);
                }

                // Handles a player who finished the after-join tutorial but not the arena
                // tutorial. Confirming the question replays the arena tutorial movie.
                if (initData == null &&
                    MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.AfterJoinGuildTutorial) &&
                    !MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.GvgTutorial))
                {
                    OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData("競技場的新手教學未正常結束。要從頭開始嗎？",
                        () =>
                        {
                            PlayGvgTutorialMovie();
                        }));
                }

                // Checked independently of the branches above: once the arena tutorial is
                // finished, the conversation tutorial is offered until it is finished as well.
                if (MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.GvgTutorial) &&
                    !MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.GvgConversationTutorial))
                {
                    var gvgConversationInitData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.GvgConversationTutorial);
                    if (gvgConversationInitData != null)
                    {
                        OnShowPopup("MiniTutorialPopupParts", gvgConversationInitData);
                    }
                }

                // The movie list button is visible only after the arena tutorial is finished.
                guildInformation.SetGvgMovieListButtonActive(MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.GvgTutorial));
            }
        }

        /// <summary>
        /// Overrides the default back handling, whatever the value of isAdditive.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            // Back to MyPage in this scene
            extension.TransitionToMyPageScene();
        }

        /// <summary>
        /// Chooses which banner to show and which scene it opens. GvgEvent banners valid now take
        /// priority. With two of them, say ids 3 and 7, a warning listing "id: 3 id: 7 " is logged
        /// and the first is shown, targeting GvgEventTop. Without an event banner, a guild
        /// BannerMstId of 0 hides the banner. Any other id shows that banner, targeting
        /// GuildBoxGachaTop.
        /// </summary>
        private void SetBannerView()
        {
            var gvgEventBanners = GetBannerMst();

            //gvgイベント中であれば、gvg用のバナーを表示する
            IEnumerable<BannerDataModel> gvgEventBanner;
            if (!CollectionUtil.IsNullOrEmpty(gvgEventBanners))
            {
                // Where is lazy, so Count and First below each enumerate the filtered banners
                // again.
                gvgEventBanner = gvgEventBanners.Where(x => x.Type == BannerType.GvgEvent);
            }
            else
            {
                // A missing or empty banner list is treated the same as having no event banner.
                gvgEventBanner = null;
            }
            if (!CollectionUtil.IsNullOrEmpty(gvgEventBanner))
            {
                if (gvgEventBanner.Count() > 1)
                {
                    var bannerMstIds = new StringBuilder();
                    foreach (var banner in gvgEventBanner)
                    {
                        bannerMstIds.Append("id: ").Append(banner.BannerMstId).Append(" ");
                    }
                    Debug.LogWarning("警告：複数の有効なグラコロバナー " + bannerMstIds.ToString());
                }

                bannerTransitionSceneButton.SetSceneName(AppDefine.SceneType.GvgEventTop.ToString());


                this.guildInformation.SetOpenGuildBoxGachaBannerView(gvgEventBanner.First());
            }
            else if (this.guildTopModel.GuildModel.GuildDataModel.BannerMstId == 0)
            {
                //有効バナー数　0
                this.guildInformation.SetOpenGuildBoxGachaBannerView(false);
            }
            else
            {
                //GvGイベント中ではなく、ギルドに紐づけられているがチャの選択であれば、登録されているがチャバナーを表示する
                //バナー情報からシーン遷移させる情報が返ってこないので、シーンだけ固定
                bannerTransitionSceneButton.SetSceneName(AppDefine.SceneType.GuildBoxGachaTop.ToString());
                var bannerData = AriesSingleton<BannerDataModelRepository>.Instance.GetByBannerMstId(this.guildTopModel.GuildModel.GuildDataModel.BannerMstId);
                this.guildInformation.SetOpenGuildBoxGachaBannerView(bannerData);
            }
        }

        private IEnumerable<BannerDataModel> GetBannerMst()
        {
            // Returns only the banners valid at the current server time.
            var bannerMstList = AriesSingleton<BannerDataModelRepository>.Instance.GetBannerDataModelList(ServerTime.Now);
            this.CheckMasterInfo(bannerMstList);
            return bannerMstList;
        }

        /// <summary>
        /// Starts three requests at once, for the own guild, the own user and the guild with a
        /// pending join request, and waits for all of them. For guildDataId 0, or an id equal to
        /// the own guild's id, the own guild is used and its id is saved in initialData. For
        /// another id, say 42 while the own guild is 10, guild 42 is fetched and marked as applying
        /// if the pending request targets 42.
        /// </summary>
        private IEnumerator InitializeModel(int guildDataId, System.Action<GuildTopModel> callback)
        {
            // OwnGuild
            GuildModel guildModel = null;
            var hasInitializedOwunGuildModel = false;
            this.api.GetOwnGuildModel((model) => {
                guildModel = model;
                hasInitializedOwunGuildModel = true;
            });

            // User
            var hasFinishedGetUserModel = false;
            UserModel ownUserModel = null;
            extension.GetUserModel((model) => {
                ownUserModel = model;
                hasFinishedGetUserModel = true;
            });

            // Get join requested GuildModel
            var hasFinishedGetJoinRequest = false;
            GuildModel applyingGuildModel = null;
            this.api.GetApplyingGuildModel((model) => {
                applyingGuildModel = model;
                hasFinishedGetJoinRequest = true;
            });
            // Resumes only after all three callbacks have set their flags.
            yield return new WaitUntil(() => hasInitializedOwunGuildModel && (hasFinishedGetUserModel && hasFinishedGetJoinRequest));

            // Starts as true so that the wait below passes at once when no extra fetch is needed.
            var hasInitializedGuildModel = true;
            var isOtherGuild = guildDataId > 0 && guildModel.GuildDataModel.GuildDataId != guildDataId;
            if (isOtherGuild)
            {
                hasInitializedGuildModel = false;

                // Lack of GuildModel for otherwise model
                var isApplying = applyingGuildModel.GuildDataModel.GuildDataId == guildDataId;
                this.api.GetGuildModelByGuildDataId(guildDataId, isApplying, (model) =>
                {
                    guildModel = model;
                    hasInitializedGuildModel = true;
                });
            }
            else
            {
                initialData = new InitialData(guildModel.GuildDataModel.GuildDataId);
            }

            yield return new WaitUntil(() => hasInitializedGuildModel);

            // The factory is told whether a pending join request exists, taken from the applying
            // guild model.
            callback(AriesSingleton<GuildTopModelFactory>.Instance.Create(guildModel, ownUserModel, applyingGuildModel.Exists));
        }

        /// <summary>
        /// isBanner is an inspector setting, true by default, that switches the banner area on or
        /// off.
        /// </summary>
        private void InitializeView(GuildTopModel guildTopModel)
        {
            guildInformation.Initialize(guildTopModel);
            guildInformation.SetUiBannerView(isBanner);
        }

        /// <summary>
        /// Shows guild's configuration screen
        /// </summary>
        public void OnClickGuildConfigurationButton()
        {
            extension.TransitionToGuildConfigurationScene(guildTopModel.GuildModel);
        }

        public void OnClickGuildTacticsDescriptionButton()
        {
            extension.TransitionToTacticsDescriptionScene(guildTopModel.GuildModel);
        }

        public void OnClickJoinInformationButton()
        {
            extension.TransitionToJoinInformationScene(guildTopModel.GuildModel);
        }

        public void OnClickGuildTitleHistoryButton()
        {
            extension.TransitionToGuildTitleHistoryScene(guildTopModel.GuildModel);
        }

        public void OnClickGetGuildMemberList()
        {
            extension.TransitionToGuildMemberListScene(guildTopModel.GuildModel);
        }

        public void OnClickShowTutorialMovieList()
        {
            extension.TransitionToGuildTutorialMovieListScene();
        }

        /// <summary>
        /// Sets status setting of userconfig
        /// </summary>
        public void OnClickSetGuildUserConfigButton(
            bool isRearguardHope,
            bool isInvitationSearch,
            int invitationGvgJoinType,
            int invitationGuildRankType,
            int[] invitationActionTypeArray,
            bool isFrontRowChange,
            BaseGuildUserConfigurationPopupParts popupView
        )
        {
            // Validation runs before any request. The message is always passed to the popup, and a
            // non-empty message stops here without calling the API.
            var gvgTimeTypeArray = guildTopModel.GuildUserConfigModel.ConvertIsRearguardHopeToGvgTimeTypeArray(isRearguardHope);
            var invitationActionMessage = extension.ValidateInvitationActionArray(invitationActionTypeArray, isInvitationSearch);
            popupView.OnShowErrorMessageActionTypeArray(invitationActionMessage);
            if (!string.IsNullOrEmpty(invitationActionMessage))
            {
                return;
            }

            // On success, the returned user model is stored in guildTopModel, which is what the
            // settings popup is built from.
            System.Action<UserModel> callback = (model) =>
                {
                    guildTopModel.SetOwnUserModel(model);
                };
            api.ExecGuildUserConfig(
                gvgTimeTypeArray,
                isInvitationSearch,
                invitationGvgJoinType,
                invitationGuildRankType,
                invitationActionTypeArray,
                isFrontRowChange,
                popupView,
                callback
            );
        }

        public void OnClickShowGuildUserConfigPopup()
        {
            // Fills the popup from the user model and config model currently held in
            // guildTopModel.
            var initialData = new BaseGuildUserConfigurationPopupParts.InitialData(
                guildTopModel.OwnUserModel,
                guildTopModel.GuildUserConfigModel
            );
            OnShowPopup("UserConfigurationPopupParts", initialData);
        }

        /// <summary>
        /// With auto-accept the player joins at once, so pending arena battle start notifications
        /// are removed and the top scene reloads as the own guild. Otherwise the model is marked as
        /// having a request and the info view is redrawn. Whether a request already exists is
        /// passed on to the API.
        /// </summary>
        public void OnClickJoinRequestButton(int guildDataId, string guildName, bool isAutoAccept)
        {
            // ExecJoinRequestInApi requires GuildData.Id
            System.Action callback = () =>
            {
                if (isAutoAccept)
                {
                    RenvaNix.Core.Common.SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveGvgBattleStartTimeLocalNotifications();
                    extension.TransitionToGuildTopSceneAsOwnGuild();
                }
                else
                {
                    this.guildTopModel.UpdateGuildModelWhenJoinRequest();
                    this.guildInformation.Initialize(this.guildTopModel);
                }
            };
            api.ExecJoinRequest(guildDataId, guildName, isAutoAccept, guildTopModel.ExistsJoinRequest, callback);
        }

        /// <summary>
        /// On success, the model drops the request and the info view is redrawn in place, without a
        /// scene change.
        /// </summary>
        public void OnClickJoinRequestCancelButton(int guildDataId, string guildName)
        {
            // ExecJoinRequestInApi requires GuildData.Id
            System.Action callback = () =>
            {
                guildTopModel.UpdateGuildModelWhenJoinRequestCancel();
                guildInformation.Initialize(guildTopModel);
            };
            api.ExecJoinRequestCancel(guildDataId, guildName, callback);
        }

        /// <summary>
        /// Marks the after-join tutorial as finished before leaving for the movie, so it counts as
        /// finished when the guild top is shown again.
        /// </summary>
        public void OnMiniTutorialAButtonClicked()
        {
            MiniTutorialControllerExtension.FinishMiniTutorialByType(MiniTutorialType.AfterJoinGuildTutorial);
            PlayGvgTutorialMovie();
        }

        public void WhenMiniTutorialConversationFinished()
        {
            // Closes the popup currently held by popupList.
            OnHidePopup(popupList.Popup);
        }

        public void OnGvgTutorialMovieButtonClicked()
        {
            // Asks first; the movie starts only when the question popup's confirm action runs.
            OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData("要播放競技場的\n新手教學動畫嗎？",
            () =>
            {
                PlayGvgTutorialMovie();
            }));
        }

        /// <summary>
        /// Opens the tutorial movie scene at the first arena pattern, with 0 as the second
        /// argument. It attaches initialData, which holds the own guild's id, or null when another
        /// guild is on screen.
        /// </summary>
        private void PlayGvgTutorialMovie()
        {
            var initialData = new TutorialMovieController.InitialData(MoviePattern.GvGTutorialOP1, 0);
            initialData.initialDataObj = this.initialData;
            OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), initialData, null, TransitionTime);
        }
    }
}
