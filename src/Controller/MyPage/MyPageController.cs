/*
 * Runs the home screen. Start loads the user and the home-screen data in parallel, then either
 * plays one of two scripted tutorial conversations or runs ExecuteInitialProcess. That method is a
 * chain of steps: login bonus popups, an optional movie, a mini-tutorial, resuming or retiring an
 * interrupted quest, an interrupted cleaning, a BGM mini-tutorial, a once-per-process
 * announcement, and then the transition-in animation. Each step sets a bool field that the
 * coroutine waits on with WaitUntil, and popup callbacks such as RetireQuest and
 * WhenMiniTutorialConversationFinished set those fields. The remaining handlers route buttons,
 * banners and character taps to other scenes.
 */
namespace Alice.Controller.MyPage
{
    using Alice.Config;
    using static Alice.Config.AppDefine;
    using Alice.Controller.Bbs;
    using Alice.Controller.Common;
    using Alice.Controller.Gacha;
    using Alice.Controller.Profile;
    using Alice.Controller.Shop;
    using Alice.ControllerExtension.Guild;
    using Alice.ControllerExtension.QuestOutBattle;
    using Alice.ControllerExtension.Tutorial;
    using Alice.Data.MyPage;
    using Alice.Data.OptionSetting;
    using Alice.EventHandler.Character;
    using Alice.EventHandler.MyPage;
    using Alice.EventHandler.Tutorial;
    using Alice.Manager.AssetBundle;
    using Alice.Manager.Bgm;
    using Alice.Manager.Common;
    using Alice.Manager.LocalPush;
    using Alice.Manager.Voice;
    using Alice.Model.Banner;
    using Alice.Model.Bbs;
    using Alice.Model.Character;
    using Alice.Model.Guild;
    using Alice.Model.Item;
    using Alice.Model.Mst;
    using Alice.Model.MyPage;
    using Alice.Model.Shop;
    using Alice.Model.Tutorial;
    using Alice.Model.User;
    using Alice.Net.Http.Clean;
    using Alice.Net.Http.Guild;
    using Alice.Net.Http.MyPage;
    using Alice.Net.Http.Profile;
    using Alice.Net.Http.QuestOutBattle;
    using Alice.Net.Http.Tutorial;
    using Alice.View.Bbs.ThreadList;
    using Alice.View.Common;
    using Alice.View.Common.Back;
    using Alice.View.Common.Header;
    using Alice.View.Common.Popup;
    using Alice.View.MyPage;
    using Alice.View.Tutorial;
    using Aries.Coroutines;
    using Aries.Http;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using RenvaNix.Core.Common;
    using RenvaNix.Core.Extension;
    using RenvaNix.Util;

    /// <summary>
    /// Scene controller for the home screen. It receives button, banner, character, mini-tutorial
    /// and login-bonus events through the listed handler interfaces. Most handlers need
    /// myPageDataModel and userModel, which are null until LoadMyPageData has finished its two
    /// requests.
    /// </summary>
    public class MyPageController : BaseController, UnityEngine.EventSystems.IEventSystemHandler, IMyPageEventHandler, IMiniTutorialConversationPopupEventHandler, IMiniTutorialBgmChangeEventHandler, ICharacterPartsClickEventHandler, ICharacterPartsPressEventHandler, ILoginBonusEventHandler
    {
        /// <summary>
        /// Starts true, so the first login bonus popup opens straight from its builder. Opening a
        /// popup sets this to false. OnHideLoginBonusPopup sets it back to true when the next
        /// popup's data is not ready yet.
        /// </summary>
        private bool isLoginBonusInit = true;
        /// <summary>
        /// Delay and length in seconds of the character figure's fade-in: 0 and 0.5.
        /// </summary>
        private const float spineAppearsDelay = 0f;
        private const float spineAppearsTime = 0.5f;
        /// <summary>
        /// Relative page path opened in the web view popup at most once per process, guarded by the
        /// static isShowAnnounce.
        /// </summary>
        private const string myPageAnnounceUrl = "/web/announce";
        [SerializeField]
        private MyPageParts myPageParts;
        [SerializeField]
        private CleaningButtonView cleaningButtonView;
        [SerializeField]
        private GameObject tutorialCleanParts;
        [SerializeField]
        private GameObject tutorialConversationParts;
        [SerializeField]
        private CharacterSpineShaderView characterSpineShaderView;
        /// <summary>
        /// Built from the GetMyPageInfo response in LoadMyPageData. It feeds the UI, the guild
        /// ranking popup, the cleaning state check and the login bonus records.
        /// </summary>
        private MyPageDataModel myPageDataModel;
        /// <summary>
        /// Copied from the home-screen data. When true, ExecuteInitialProcess asks whether to
        /// resume an interrupted quest or retire it.
        /// </summary>
        private bool isQuestOpen;
        [SerializeField]
        private MyPageFadeView myPageFadeView;
        /// <summary>
        /// Master lists fetched in ExecuteLoginBonusProcess. SetLoginBonus and the popup builders
        /// match them to records by LoginBonusMstId.
        /// </summary>
        private List<LoginBonusMstModel> loginBonusMstList;
        private List<LoginBonusRewardMstModel> loginBonusRewardMstList;
        /// <summary>
        /// Records whose master DisplayType is 1. They are shown together in one popup and removed
        /// together.
        /// </summary>
        private List<LoginBonusDataModel> loginBonusJoinedDataList;
        /// <summary>
        /// Records whose master DisplayType is 2. They are shown one popup at a time from the front
        /// of the list.
        /// </summary>
        private List<LoginBonusDataModel> loginBonusIndepentDataList;
        private List<ItemMstModel> itemMstList;
        private UserModel userModel;
        /// <summary>
        /// Data for the next login bonus popup to open, or null when none is ready.
        /// OnHideLoginBonusPopup clears it before asking for the next one, so a non-null value
        /// afterwards means the next popup is already built.
        /// </summary>
        private LoginBonusPopupBaseData loginBonusData;
        /// <summary>
        /// Set by Initialize. During the tutorial, LoadMyPageData may overwrite it from the
        /// server's next tutorial id.
        /// </summary>
        private MyPageTutorialType myPageTutorialType;
        private MiniTutorialModel miniTutorialModel;
        /// <summary>
        /// Completion flags for the steps of ExecuteInitialProcess, which waits on each one in
        /// turn. Callbacks of the popup shown for a step set the flag, or the flag is set directly
        /// when the step has nothing to show.
        /// </summary>
        private bool isLoginBounsFinished;
        private bool isClickLoginBonusCloseButton;
        private bool isMiniTutorialFinished;
        private bool isBgmMiniTutorialFinished;
        private bool isQuestOpenFinished;
        private bool isCleaningFinished;
        /// <summary>
        /// Static, so both values last across reloads of this scene for the life of the process.
        /// One keeps the Quest tutorial's cleaning effect to a single showing; the other keeps the
        /// announcement to a single showing.
        /// </summary>
        private static bool hasShowCleanFinishEffect;
        private static bool isShowAnnounce;

        /// <summary>
        /// Only an InitialData argument changes anything. For null or any other subclass, the
        /// tutorial type stays at its default, None.
        /// </summary>
        public override void Initialize(BaseController.BaseInitialData data)
        {
            InitialData initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            this.myPageTutorialType = initialData.myPageTutorialType;
            UnityEngine.Debug.Log(this.myPageTutorialType);
        }

        /// <summary>
        /// Returns false. This controller calls StartTransitionInAnimation itself once the tutorial
        /// path or the startup chain has finished.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// For every stamp animator, registers an empty exit callback for the "Now" state on that
        /// animator's GameObject. A null array does nothing.
        /// </summary>
        public void OnChangeAnimation(UnityEngine.Animator popupAnimator, UnityEngine.Animator[] stampAnimators)
        {
            if (stampAnimators != null)
            {
                UnityEngine.Animator[] animators = stampAnimators;
                ObjectExtension.ForEach<UnityEngine.GameObject>(Enumerable.Select<UnityEngine.Animator, UnityEngine.GameObject>(animators, (UnityEngine.Animator x) => x.gameObject), delegate (UnityEngine.GameObject x) {
                    SetAnimationExitCallBack(x, "Now", delegate { });
                });
            }
        }

        /// <summary>
        /// Drops the entries just shown. The joined records were displayed all together, so they
        /// are cleared as a whole. Independent records are displayed one at a time, so only the
        /// first is removed. For example, with 2 joined and 1 independent: the first hide clears
        /// the joined list, the next SetLoginBonus shows the independent one, and the second hide
        /// removes it. SetLoginBonus then finds both lists empty and sets isLoginBounsFinished.
        /// </summary>
        public void OnHideLoginBonusPopup(PopupView popupView, Action action = null)
        {
            if (Enumerable.Count<LoginBonusDataModel>(this.loginBonusJoinedDataList) > 0)
            {
                this.loginBonusJoinedDataList.Clear();
            }
            else if (Enumerable.Count<LoginBonusDataModel>(this.loginBonusIndepentDataList) > 0)
            {
                this.loginBonusIndepentDataList.RemoveAt(0);
            }
            this.loginBonusData = null;
            // SetLoginBonus is handed to the hide along with this callback. If it has already
            // built loginBonusData by the time the hide completes (for example, on the no-image
            // path), the popup is opened here.
            base.OnHidePopup(popupView, delegate {
                if (this.loginBonusData != null)
                {
                    LoginBonusPopupBaseData popupData = this.loginBonusData;
                    base.OnShowPopup<LoginBonusPopupBaseData>(popupData.popupName, this.loginBonusData, null);
                }
                else if (!this.isLoginBounsFinished)
                {
                    // The next image is still loading; its load callback opens the popup.
                    this.isLoginBonusInit = true;
                }
            }, this.SetLoginBonus());
        }

        public void OnProfileButtonClicked()
        {
            base.OnTransitionSceneStart(SceneType.ProfileTop.ToString(), true);
        }


        /// <summary>
        /// マップクリーニング画面へ遷移
        /// </summary>
        public void OnCleaningButtonClicked()
        {
            // Asks the server for the cleaning state, then branches on cleaningType. Request
            // errors are shown in the error popup.
            CleanApi.CleanCheck(delegate (CleanApi.CleanCheckRes res) {
                switch ((CleaningType)res.cleaningType)
                {
                    case CleaningType.level:
                        base.OnTransitionSceneStart(SceneType.CleanController, false);
                        break;

                    // Opens the confirm popup for the first entry of itemDataList, so the response
                    // must carry at least one item for this type and for the default case.
                    case CleaningType.ticket:
                        base.OnShowPopup<QuestConfirmPopupParts.InitData>("QuestConfirmPopupParts", new QuestConfirmPopupParts.InitData(res.itemDataList[0].itemMstId, res.itemDataList[0].num), null);
                        break;

                    // Schedules the local notification for when cleaning is ready, then enters the
                    // cleaning scene.
                    case CleaningType.remainingTime:
                        SingletonMonoBehaviour<LocalPushManager>.Instance.AddLocalNotification(LocalPushManager.LocalNotificationId.CleanReadyNotificationId);
                        base.OnTransitionSceneStart(SceneType.CleanController, false);
                        break;

                    case CleaningType.playing:
                        this.ShowPlayingCleaningPopup();
                        break;

                    default:
                        base.OnShowPopup<QuestConfirmPopupParts.InitData>("QuestConfirmPopupParts", new QuestConfirmPopupParts.InitData(res.itemDataList[0].itemMstId, res.itemDataList[0].num), null);
                        break;
                }
            }, delegate (IEnumerable<TelvonexResError> error) {
                this.OnShowErrorPopup(error);
            });
        }

        /// <summary>
        /// Asks whether to continue an interrupted cleaning. Yes enters the cleaning scene and
        /// leaves isCleaningFinished false, because the scene is being left. No sends CleanRetire
        /// and sets isCleaningFinished at once, without waiting for the response, so
        /// ExecuteInitialProcess moves on.
        /// </summary>
        private void ShowPlayingCleaningPopup()
        {
            base.OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, new GeneralPopupView.InitData("有被中斷的清除。\n要繼續進行嗎？", delegate {
                base.OnTransitionSceneStart(SceneType.CleanController, false);
            }, delegate {
                CleanApi.CleanRetire(delegate (CleanApi.CleanRetireRes cleanRetireRes) {
                },
                delegate (IEnumerable<TelvonexResError> error) {
                    base.OnShowErrorPopup(error);
                });
                this.isCleaningFinished = true;
            }), null);
        }

        public void OnUseCleaningTicketButtonClicked(int itemMstId)
        {
            // Enters the cleaning scene with true as the second argument, where the level and
            // remaining-time paths of OnCleaningButtonClicked pass false.
            base.OnTransitionSceneStart(SceneType.CleanController, true);
        }

        public void OnMyGuildRankingButtonClicked()
        {
            // Builds a guild model from the home-screen guild data, attaches its member list and
            // passes it to the member list popup. myPageDataModel must already be loaded.
            GuildModel guildModel = Aries.Common.AriesSingleton<GuildModelFactory>.Instance.Create(this.myPageDataModel.GuildData);
            guildModel.SetGuildUserModelList(this.myPageDataModel.GuildUserModelList);
            base.OnShowPopup<GuildModel>("GuildMemberListPopUpParts", guildModel, null);
        }


        /// <summary>
        /// バナーボタンを押したとき
        /// </summary>
        public void OnBanner(BannerDataModel bannerDataModel)
        {
            // Routes a banner tap by its Type. Each handled case returns directly. A Campaign
            // whose scene is not listed below falls through to break and does nothing.
            switch (bannerDataModel.Type)
            {
                case BannerType.Quest:
                    // Quest banners open the stage menu only when the quest event is released and
                    // its release tutorial is finished. Otherwise the model's disable message is
                    // shown in an OK popup.
                    if (this.miniTutorialModel.HasQuestEventReleased && this.miniTutorialModel.isQuestEventReleaseTutorialFinished)
                    {
                        base.gameObject.AddComponent<QuestOutBattleControllerExtension>().TransitionToQuestStageMenuSceneFromMyPageBanner(bannerDataModel.ObjectId);
                    }
                    else
                    {
                        GeneralPopupView.InitData data = new GeneralPopupView.InitData(this.miniTutorialModel.QuestEventDisableMessage, null, null);
                        base.OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, data, null);
                    }
                    return;

                case BannerType.GvgEvent:
                    base.OnTransitionSceneStart(SceneType.GvgEventTop, true);
                    return;

                case BannerType.Gacha:
                    base.OnTransitionSceneStart<GachaAnimationController>(SceneType.GachaAnimation.ToString(), new GachaAnimationController.InitialData(bannerDataModel.ObjectId), null, TransitionTime);
                    return;

                case BannerType.Campaign:
                    {
                        // Enum.Parse is case-sensitive and throws ArgumentException unless
                        // TransitionSceneName exactly names a SceneType member.
                        SceneType type = (SceneType)Enum.Parse(typeof(SceneType), bannerDataModel.TransitionSceneName);
                        switch (type)
                        {
                            case SceneType.QuestMenu:
                                base.OnTransitionSceneStart(SceneType.QuestMenu, true);
                                return;

                            case SceneType.QuestUnitTop:
                                base.OnTransitionSceneStart(SceneType.QuestUnitTop, true);
                                return;

                            case SceneType.GvgTop:
                                base.OnTransitionSceneStart(SceneType.GvgTop, true);
                                return;

                            case SceneType.ItemShopTop:
                                base.OnTransitionSceneStart(SceneType.ItemShopTop, true);
                                return;

                            case SceneType.ItemShopCrystal:
                                // After the currency check passes, the transition goes to the
                                // AGShop scene rather than ItemShopCrystal.
                                AGCurrencyCheck.CheckCurrency(delegate {
                                    base.OnTransitionSceneStart(SceneType.AGShop.ToString(), true);
                                });
                                return;

                            case SceneType.ItemShopMain:
                                // Fetches the per-item purchase counts first, so the shop opens on
                                // the ItemBuy tab with those counts and the own user model.
                                base.StartCoroutine(Aries.Common.AriesSingleton<ItemShopCountDataModelRepository>.Instance.GetItemShopCountDataModelList(delegate (List<ItemShopCountDataModel> itemDataRes) {
                                    ItemShopMainController.InitialData data = new ItemShopMainController.InitialData {
                                        type = ItemShopTopController.ItemShopTopButtonType.ItemBuy,
                                        itemShopCountDataModelList = itemDataRes,
                                        userModel = Aries.Common.AriesSingleton<UserModelRepository>.Instance.GetOwn()
                                    };
                                    base.OnTransitionSceneStart<ItemShopMainController>(SceneType.ItemShopMain.ToString(), data, null, TransitionTime);
                                }, new Action<IEnumerable<TelvonexResError>>(this.OnShowErrorPopup)));
                                return;

                            case SceneType.BbsThreadList:
                                {
                                    BbsThreadListController.InitialData threadListData = new BbsThreadListController.InitialData(BbsThreadCategoryType.Reserved, BbsTabViewType.Reserved);
                                    base.OnTransitionSceneStart<BbsThreadListController>(SceneType.BbsThreadList.ToString(), threadListData, null, TransitionTime);
                                    return;
                                }
                            case SceneType.FriendTop:
                                base.OnTransitionSceneStart(SceneType.FriendTop, true);
                                return;

                            case SceneType.QuestAreaMenu:
                                base.OnTransitionSceneStart(SceneType.QuestAreaMenu, true);
                                return;

                            case SceneType.GuildTop:
                                // Reads the mini-tutorial state again. If the guild is not
                                // released yet, the tap does nothing.
                                base.StartCoroutine(Aries.Common.AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetData(delegate (MiniTutorialModel model) {
                                    if (model.HasGuildReleased)
                                    {
                                        base.gameObject.AddComponent<GuildControllerExtension>().TransitionToGuildTopSceneAsOwnGuild();
                                    }
                                }, null));
                                return;

                            case SceneType.MergeMenu:
                                base.OnTransitionSceneStart(SceneType.MergeMenu, true);
                                return;
                        }
                        break;
                    }

                case BannerType.Mission:
                    base.OnTransitionSceneStart<MissionTopController>(SceneType.MissionTop.ToString(), new MissionTopController.InitialData(bannerDataModel.ObjectId), null, TransitionTime);
                    return;

                case BannerType.Medal:
                    base.OnTransitionSceneStart(SceneType.MedalTradeTop.ToString(), true);
                    return;

                case BannerType.Notice:
                    // Builds the page path from the banner's ObjectId. For example, ObjectId 12
                    // gives /web/announce/body?announceMstId=12&isHideBackButton=1.
                    base.OnShowWebView(webViewPopupName, "/web/announce/body?announceMstId=" + bannerDataModel.ObjectId + "&isHideBackButton=1");
                    return;

                case BannerType.Http:
                    // For Http banners, TransitionSceneName holds an external address and is
                    // opened outside the app.
                    Application.OpenURL(bannerDataModel.TransitionSceneName);
                    return;

                case BannerType.GuildBoxGacha:
                    base.OnTransitionSceneStart(SceneType.GuildBoxGachaTop.ToString(), true);
                    return;

                default:
                    // Unknown banner types are only logged.
                    UnityEngine.Debug.Log("バナータイプが不明：" + bannerDataModel.Type);
                    return;
            }
        }

        public void OnGvgButtonClicked()
        {
            base.OnHeaderGvgButtonClicked();
        }

        public void OnQuestButtonClicked()
        {
            base.OnTransitionSceneStart(SceneType.QuestMenu.ToString(), true);
        }

        public void OnCamPaignButtonClicked()
        {
        }

        public void OnCharacterVoiceButtonClicked()
        {
            // Looks up the owned character whose master id is the user's GvgCharacterMstId and
            // plays a random home-screen voice for it. userModel must already be loaded.
            int characterUniqueId = Aries.Common.AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(this.userModel.GvgCharacterMstId).CharacterUniqueId;
            CharacterVoiceManager.PlayMypageRandom(characterUniqueId);
        }

        /// <summary>
        /// Puts up the transition mask before any loading. The tutorial conversations, the startup
        /// popups or the transition-in later remove the mask. BackCanvas may be absent, which is
        /// why it is checked, while EventMaskCanvas is used unchecked.
        /// </summary>
        private void Start()
        {
            if (SingletonMonoBehaviour<BackCanvas>.Instance != null)
            {
                SingletonMonoBehaviour<BackCanvas>.Instance.HideCloudGuildBackground();
            }
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            this.miniTutorialModel = Aries.Common.AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
            BgmManager.PlayCommon();

            base.StartCoroutine(this.LoadMyPageData());
        }

        private void InitSpine()
        {
            // Both colors start from the first material's color, so GetShaderMaterials must return
            // at least one material. Only alpha differs: 0 and 1. FadeAction then applies the
            // blend to every material from 0 to 0.5 seconds.
            UnityEngine.Color transparentColor = this.characterSpineShaderView.GetShaderMaterials()[0].color;
            transparentColor.a = 0f;
            UnityEngine.Color opaqueColor = this.characterSpineShaderView.GetShaderMaterials()[0].color;
            opaqueColor.a = 1f;
            base.StartCoroutine(ColorUtil.FadeAction(new Action<UnityEngine.Color>(this.characterSpineShaderView.SetShaderMaterialsColor), transparentColor, opaqueColor, 0f, 0.5f));
        }

        /// <summary>
        /// Starts the user-data and home-screen requests together. Each sets its own local flag,
        /// and the coroutine waits for both before building the UI.
        /// </summary>
        private IEnumerator LoadMyPageData()
        {
            bool isFinishedLoadUserModel = false;

            this.StartCoroutine(Aries.Common.AriesSingleton<UserModelRepository>.Instance.GetUserData(delegate (UserModel res) {
                this.userModel = res;
                this.myPageFadeView.UserModel = res;
                isFinishedLoadUserModel = true;
                // The character figure is requested only once the user model is known. InitSpine
                // fades it in after it has been set.
                this.characterSpineShaderView.SetSpine(this.userModel.GvgCharacterMstId, false, false, delegate {
                    this.InitSpine();
                });
            }, null));

            bool isFinishedLoadMyPageInfo = false;

            MyPageApi.GetMyPageInfo(delegate (MyPageApi.GetMyPageInfoRes res) {
                this.myPageDataModel = Aries.Common.AriesSingleton<MyPageDataModelFactory>.Instance.Create(res);
                this.isQuestOpen = this.myPageDataModel.IsQuestOpen;
                GuildModel ownGuildModel = Aries.Common.AriesSingleton<GuildModelRepository>.Instance.GetOwn();
                // If the cached own guild differs from the guild in the home-screen data, guild
                // data is fetched again. The header is refreshed before the load counts as done.
                if (ownGuildModel.GuildDataModel.GuildDataId != this.myPageDataModel.GuildData.GuildDataId)
                {
                    GuildApi.GetGuildData(delegate (GuildDataRes data) {
                        base.StartCoroutine(this.AsyncUpdateHeader());
                        isFinishedLoadMyPageInfo = true;
                    }, null, false);
                }
                else
                {
                    isFinishedLoadMyPageInfo = true;
                }
            }, null);

            yield return new WaitUntil(() => isFinishedLoadUserModel && isFinishedLoadMyPageInfo);

            this.myPageParts.SetUI(this.myPageDataModel);

            this.StartCoroutine(this.myPageParts.AsyncSetupGvgButton());

            // During the tutorial, the server's next tutorial id picks the tutorial type: 5
            // selects Clean and 6 selects Quest. Any other id keeps the type given to Initialize.
            if (this.userModel.IsTutorial())
            {
                this.myPageParts.HideGaugeBar();

                bool isFinishTutorial = false;

                int nextTutorialMstId = 0;
                TutorialApi.GetNextTutorialMstId(delegate (TutorialApi.GetNextTutorialMstIdRes res) {
                    isFinishTutorial = true;
                    nextTutorialMstId = res.nextTutorialMstId;
                }, null);

                yield return new WaitUntil(() => isFinishTutorial);

                if (nextTutorialMstId == 5)
                {
                    this.myPageTutorialType = MyPageTutorialType.Clean;
                }
                else if (nextTutorialMstId == 6)
                {
                    this.myPageTutorialType = MyPageTutorialType.Quest;
                }
            }

            this.myPageParts.ShowGaugeBar();

            // The Clean tutorial replaces the whole startup chain: no login bonus, popups or
            // announcement. The transition-in starts one frame after the conversation begins.
            if (this.myPageTutorialType == MyPageTutorialType.Clean)
            {
                this.TutorialConversationClean();
                yield return new WaitForEndOfFrame();
                this.StartTransitionInAnimation();
            }
            else if (this.myPageTutorialType == MyPageTutorialType.Quest && !hasShowCleanFinishEffect)
            {
                yield return new WaitForEndOfFrame();
                this.StartTransitionInAnimation();
                hasShowCleanFinishEffect = true;
                this.myPageParts.ShowEffectCleanBloodCharge();
                yield return new WaitForSeconds(2f);

                this.TutorialConversationQuest();

                CleanApi.CleanRetire(delegate (CleanApi.CleanRetireRes cleanRetireRes) {
                }, new Action<IEnumerable<TelvonexResError>>(this.OnShowErrorPopup));
            }
            else
            {
                this.StartCoroutine(this.ExecuteInitialProcess());
            }
        }

        /// <summary>
        /// Builds the scripted lines, alternating speaker ids 2 and 1, with the user's name
        /// inserted into two of them, and starts the conversation on the conversation parts. When
        /// it ends, those parts are destroyed and the cleaning tutorial parts are shown. The scene
        /// mask is hidden right after the conversation is set up.
        /// </summary>
        private void TutorialConversationClean()
        {
            TutorialConversationLogic script = new TutorialConversationLogic();
            List<TutorialConversationData> list = new List<TutorialConversationData>();

            list.Add(new TutorialConversationData(2, "這個世界有著規則！", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(1, "規則！", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(2, "任何事情都不會毫無代價的進行。", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(1, this.userModel.Name + "大人要戰鬥，就需要『血』……", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(1, "因此，希望" + this.userModel.Name + "大人能夠幫忙。", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(2, "這個世界充滿著惡夢『夢魘』。", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(1, "邪惡的『夢魘』必須全部殺掉……", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(2, "希望您能夠為這個世界進行『清除』。", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(1, "讓那些愚蠢的嘍囉們受死！", TutorialConversationEventType.none, 0));

            tutorialConversationParts.SetActive(true);
            script.SetConversation(list, tutorialConversationParts.transform, delegate {
                Destroy(this.tutorialConversationParts);
                this.tutorialCleanParts.gameObject.SetActive(true);
            }, null, 0f);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
        }

        /// <summary>
        /// Same flow as the Clean conversation with four lines. When it ends, only the conversation
        /// parts are destroyed.
        /// </summary>
        private void TutorialConversationQuest()
        {
            TutorialConversationLogic script = new TutorialConversationLogic();
            List<TutorialConversationData> list = new List<TutorialConversationData>();

            list.Add(new TutorialConversationData(2, "呵呵呵……累積了不少『血』呢……", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(1, "累積了不少呢……", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(2, "那麼，就從這裡進入物語世界吧……", TutorialConversationEventType.none, 0));
            list.Add(new TutorialConversationData(1, "進入……物語世界吧。", TutorialConversationEventType.none, 0));

            tutorialConversationParts.SetActive(true);
            script.SetConversation(list, tutorialConversationParts.transform, delegate {
                Destroy(this.tutorialConversationParts);
            }, null, 0f);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
        }

        /// <summary>
        /// Runs the startup steps strictly in order. Each WaitUntil holds until that step's flag is
        /// set, either directly when there is nothing to show or by the callback of the popup it
        /// opened.
        /// </summary>
        private IEnumerator ExecuteInitialProcess()
        {
            // The login bonus step ends only when SetLoginBonus finds both record lists empty,
            // after every popup has been shown and hidden.
            this.ExecuteLoginBonusProcess();

            yield return new WaitUntil(() => this.isLoginBounsFinished);

            // Reloads this scene with tutorial type None. It is handed to the movie check as the
            // action to run for the after-login-bonus movie.
            Action transitionToMyPage = delegate {
                InitialData data = new InitialData {
                    myPageTutorialType = MyPageTutorialType.None
                };
                BaseController.Instance.OnTransitionSceneStart<MyPageController>(SceneType.Mypage.ToString(), data, null, TransitionTime);
            };

            // When the check reports a movie, this run of the chain ends here. The later steps run
            // only in the home-screen load that follows.
            if (RenvaNix.Core.Common.SingletonMonoBehaviour<MovieResourceManager>.Instance.CheckPlayMovie(MovieResourceType.afterloginBonus, 0, transitionToMyPage))
            {
                yield break;
            }

            // SetupMiniTutorial returns null when there is nothing to show. Otherwise the flag is
            // set by WhenMiniTutorialConversationFinished, which runs only after the header
            // animations and the GVG resource download.
            MiniTutorialPopupParts.InitData miniTutorialInitData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.MypageTutorial);
            if (miniTutorialInitData != null)
            {
                base.OnShowPopup<MiniTutorialPopupParts.InitData>("MiniTutorialPopupParts", miniTutorialInitData, null);
            }
            else
            {
                this.isMiniTutorialFinished = true;
            }
            yield return new WaitUntil(() => this.isMiniTutorialFinished);


            // Yes restarts the interrupted quest and never sets the flag, because the scene is
            // left. No calls RetireQuest, which sets the flag after the server replies. The
            // transition mask is hidden so the popup can be used.
            if (this.isQuestOpen)
            {
                GeneralPopupView.InitData reOpenQuestInitData = new GeneralPopupView.InitData("有被中斷的物語。\n要繼續進行嗎？", new Action(this.TransitionToQuestPlayBattleController), new Action(this.RetireQuest));
                base.OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, reOpenQuestInitData, null);
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);
            }
            else
            {
                this.isQuestOpenFinished = true;
            }
            yield return new WaitUntil(() => this.isQuestOpenFinished);



            // Same handling as the playing case of the cleaning button, driven here by the
            // cleaning state in the home-screen data.
            if (this.myPageDataModel.CleanInfo.cleaningType == (int)CleaningType.playing)
            {
                this.ShowPlayingCleaningPopup();
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);
            }
            else
            {
                this.isCleaningFinished = true;
            }
            yield return new WaitUntil(() => this.isCleaningFinished);

            // When the BGM-change mini-tutorial is due, the common BGM index is set to 1 and the
            // common BGM restarts under the popup. WhenBgmChangeMiniTutorialConvesationFinished
            // sets the flag.
            MiniTutorialPopupParts.InitData bgmMiniTutorialData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.BgmChangeTutorial);

            if (bgmMiniTutorialData != null)
            {
                base.OnShowPopup<MiniTutorialPopupParts.InitData>("MiniTutorialPopupParts", bgmMiniTutorialData, null);
                BgmCommonConfigValue bgmCommonConfigValue = new BgmCommonConfigValue();
                bgmCommonConfigValue.bgmCommonIndex = 1;
                BgmCommonConfigValue.SetBgmCommonConfigValue(bgmCommonConfigValue);
                BgmManager.PlayCommon();
            }
            else
            {
                this.isBgmMiniTutorialFinished = true;
            }

            yield return new WaitUntil(() => this.isBgmMiniTutorialFinished);

            if (!isShowAnnounce)
            {
                this.OnShowWebView(webViewPopupName, myPageAnnounceUrl);
                isShowAnnounce = true;
            }            

            // Waits one frame so the screen reflects the steps above before the transition-in
            // starts.
            yield return new WaitForEndOfFrame();

            this.StartTransitionInAnimation();

            yield break;
        }

        private void ExecuteLoginBonusProcess()
        {
            this.loginBonusMstList = Aries.Common.AriesSingleton<LoginBonusMstModelRepository>.Instance.GetAll();
            this.loginBonusRewardMstList = Aries.Common.AriesSingleton<LoginBonusRewardMstModelRepository>.Instance.GetAll();
            this.itemMstList = Aries.Common.AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();

            // The Select is deferred, so each Where below runs the factory again. The two lists
            // therefore hold separately created models. Every record's LoginBonusMstId must be
            // present in the master list, because the DisplayType lookup reads the FirstOrDefault
            // result directly.
            IEnumerable<LoginBonusDataModel> loginBonusDataList = this.myPageDataModel.LoginBonusDataList.Select((LoginBonusDataRecord x) => Aries.Common.AriesSingleton<LoginBonusDataModelFactory>.Instance.Create(x));
            // DisplayType 1 and 2 are the numeric values of DisplayType.Joined and
            // DisplayType.Independent. Records of any other type land in neither list and are
            // never shown.
            this.loginBonusJoinedDataList = Enumerable.ToList<LoginBonusDataModel>(Enumerable.Where<LoginBonusDataModel>(loginBonusDataList, delegate(LoginBonusDataModel x)
            {
                return (Enumerable.FirstOrDefault<LoginBonusMstModel>(this.loginBonusMstList, (LoginBonusMstModel y) => y.LoginBonusMstId == x.LoginBonusMstId).DisplayType == 1);
            }));
            this.loginBonusIndepentDataList = Enumerable.ToList<LoginBonusDataModel>(Enumerable.Where<LoginBonusDataModel>(loginBonusDataList, delegate(LoginBonusDataModel x)
            {
                return (Enumerable.FirstOrDefault<LoginBonusMstModel>(this.loginBonusMstList, (LoginBonusMstModel y) => y.LoginBonusMstId == x.LoginBonusMstId).DisplayType == 2);
            }));

            // Queues the first popup. Later ones are queued by OnHideLoginBonusPopup.
            base.StartCoroutine(this.SetLoginBonus());
        }

        private IEnumerator SetLoginBonus()
        {
            // Both lists empty ends the login bonus step and leaves no popup data pending.
            if (CollectionUtil.IsNullOrEmpty(this.loginBonusJoinedDataList) && CollectionUtil.IsNullOrEmpty(this.loginBonusIndepentDataList))
            {
                this.loginBonusData = null;

                this.isLoginBounsFinished = true;
                yield break;
            }

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideLoadingCircle();

            // Chooses by the number of joined records. With 0, the first independent record gets
            // SpecialLoginBonusPopup. With 1, the single joined record goes through the one-record
            // builder as NormalLoginBonusPopup. With 2 or more, all joined records share one
            // NormalAndEventLoginBonusPopup, each with its own master and rewards.
            switch (this.loginBonusJoinedDataList.Count)
            {
                case 0:
                    {
                        //二つ目、三つ目…とデータがあることを予防的に考慮しこのような処理にしている
                        //最初に見つけたやつのみを出すようになっている
                        LoginBonusDataModel independentData = Enumerable.FirstOrDefault(this.loginBonusIndepentDataList);
                        // Looks up the master and the reward rows of the chosen independent record
                        // by its LoginBonusMstId.
                        LoginBonusMstModel independentMst = Enumerable.FirstOrDefault<LoginBonusMstModel>(this.loginBonusMstList, delegate(LoginBonusMstModel x)
                        {
                            return x.LoginBonusMstId == independentData.LoginBonusMstId;
                        });
                        IEnumerable<LoginBonusRewardMstModel> independentRewardMstItr = Enumerable.Where<LoginBonusRewardMstModel>(this.loginBonusRewardMstList, delegate(LoginBonusRewardMstModel x)
                        {
                            return x.LoginBonusMstId == independentData.LoginBonusMstId;
                        });
                        string popupName = "SpecialLoginBonusPopup";

                        base.StartCoroutine(this.ShowLoginBonusPopupIndependent(independentData, independentMst, independentRewardMstItr, popupName));
                        break;
                    }
                case 1:
                    {
                        LoginBonusDataModel joinedData = Enumerable.FirstOrDefault(this.loginBonusJoinedDataList);
                        LoginBonusMstModel joinedMst = Enumerable.FirstOrDefault<LoginBonusMstModel>(this.loginBonusMstList, delegate(LoginBonusMstModel x)
                        {
                            return x.LoginBonusMstId == joinedData.LoginBonusMstId;
                        });
                        IEnumerable<LoginBonusRewardMstModel> joinedRewardMstItr = Enumerable.Where<LoginBonusRewardMstModel>(this.loginBonusRewardMstList, delegate(LoginBonusRewardMstModel x)
                        {
                            return x.LoginBonusMstId == joinedData.LoginBonusMstId;
                        });
                        string popupName = "NormalLoginBonusPopup";

                        base.StartCoroutine(this.ShowLoginBonusPopupIndependent(joinedData, joinedMst, joinedRewardMstItr, popupName));
                        break;
                    }
                default:
                    {
                        //１個だけ帰ってくるとは想定しないで作ったため複数返ってきた時には以下の処理を実行するようになっている
                        IEnumerable<LoginBonusMstModel> joinedMstItr = Enumerable.Select<LoginBonusDataModel, LoginBonusMstModel>(this.loginBonusJoinedDataList, delegate(LoginBonusDataModel x)
                        {
                            return Enumerable.FirstOrDefault<LoginBonusMstModel>(this.loginBonusMstList, (LoginBonusMstModel y) => y.LoginBonusMstId == x.LoginBonusMstId);
                        });
                        IEnumerable<IEnumerable<LoginBonusRewardMstModel>> joinedRewardMstSquareItr = Enumerable.Select<LoginBonusDataModel, IEnumerable<LoginBonusRewardMstModel>>(this.loginBonusJoinedDataList, delegate(LoginBonusDataModel x)
                        {
                            return Enumerable.Where<LoginBonusRewardMstModel>(this.loginBonusRewardMstList, (LoginBonusRewardMstModel y) => y.LoginBonusMstId == x.LoginBonusMstId);
                        });
                        string popupName = "NormalAndEventLoginBonusPopup";

                        base.StartCoroutine(this.ShowLoginBonusPopupJoined(this.loginBonusJoinedDataList, joinedMstItr, joinedRewardMstSquareItr, popupName));
                        break;
                    }
            }

            // Runs on every call that found a bonus to show, so it runs once for each popup
            // queued.
            SingletonMonoBehaviour<LocalPushManager>.Instance.AddGvgBattleStartTimeLocalNotifications();

            yield break;
        }

        /// <summary>
        /// When the master names both an asset bundle and a resource, the image is loaded
        /// asynchronously and the popup data is built in the load callback. Otherwise the data is
        /// built at once with no sprite. Either way, the popup opens here only while
        /// isLoginBonusInit is true.
        /// </summary>
        private IEnumerator ShowLoginBonusPopupIndependent(LoginBonusDataModel currentData, LoginBonusMstModel currentMst, IEnumerable<LoginBonusRewardMstModel> currentRewardMstItr, string popupName)
        {
            if (!string.IsNullOrEmpty(currentMst.AssetBundleName) && !string.IsNullOrEmpty(currentMst.ResourceName))
            {
                base.StartCoroutine(Aries.Common.AriesSingleton<AliceAssetLoader>.Instance.LoadSpriteFromAssetBundle(currentMst.AssetBundleName, currentMst.ResourceName, delegate (Sprite x) {
                    this.loginBonusData = new LoginBonusPopupIndependentData(popupName, currentData, currentMst, currentRewardMstItr, this.itemMstList, this.userModel, x);
                    // isLoginBonusInit lets the first popup open here, and a later one whose image
                    // arrives after the OnHideLoginBonusPopup callback. Otherwise that callback
                    // opens it, so the same popup never opens twice.
                    if (this.isLoginBonusInit)
                    {
                        base.OnShowPopup<LoginBonusPopupBaseData>(popupName, this.loginBonusData, null);
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                        this.isLoginBonusInit = false;
                    }
                }, 0.5f, 0.5f, SpriteMeshType.Tight, false));
            }
            else
            {
                // This path sets loginBonusData during the coroutine's first step, so it is ready
                // before StartCoroutine returns.
                this.loginBonusData = new LoginBonusPopupIndependentData(popupName, currentData, currentMst, currentRewardMstItr, this.itemMstList, this.userModel, null);
                if (this.isLoginBonusInit)
                {
                    base.OnShowPopup<LoginBonusPopupBaseData>(popupName, this.loginBonusData, null);
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                    this.isLoginBonusInit = false;
                }
            }
            yield break;
        }

        /// <summary>
        /// The image comes from the last master in the sequence. The data and reward sequences are
        /// passed through to LoginBonusPopupJoinedData unchanged.
        /// </summary>
        private IEnumerator ShowLoginBonusPopupJoined(IEnumerable<LoginBonusDataModel> currentDataItr, IEnumerable<LoginBonusMstModel> currentMstItr, IEnumerable<IEnumerable<LoginBonusRewardMstModel>> currentRewardMstSquareItr, string popupName)
        {
            LoginBonusMstModel assetMst = Enumerable.LastOrDefault<LoginBonusMstModel>(currentMstItr);

            if (!string.IsNullOrEmpty(assetMst.AssetBundleName) && !string.IsNullOrEmpty(assetMst.ResourceName))
            {
                base.StartCoroutine(Aries.Common.AriesSingleton<AliceAssetLoader>.Instance.LoadSpriteFromAssetBundle(assetMst.AssetBundleName, assetMst.ResourceName, delegate (Sprite x) {
                    this.loginBonusData = new LoginBonusPopupJoinedData(popupName, currentDataItr, currentMstItr, currentRewardMstSquareItr, this.itemMstList, this.userModel, x);
                    if (this.isLoginBonusInit)
                    {
                        base.OnShowPopup<LoginBonusPopupBaseData>(popupName, this.loginBonusData, null);
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                        this.isLoginBonusInit = false;
                    }
                }, 0.5f, 0.5f, SpriteMeshType.Tight, false));
            }
            else
            {
                this.loginBonusData = new LoginBonusPopupJoinedData(popupName, currentDataItr, currentMstItr, currentRewardMstSquareItr, this.itemMstList, this.userModel, null);
                if (this.isLoginBonusInit)
                {
                    base.OnShowPopup<LoginBonusPopupBaseData>(popupName, this.loginBonusData, null);
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                    this.isLoginBonusInit = false;
                }
            }
            yield break;
        }

        /// <summary>
        /// Shows the scene mask and hides the mini-tutorial popup. The unblock animation plays if
        /// the arena button is open, then the guild button animation. After that the mask is hidden
        /// and the GVG resource files are downloaded. isMiniTutorialFinished is set only when the
        /// download completes, so the startup chain waits through all of it.
        /// </summary>
        public void WhenMiniTutorialConversationFinished()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideLoadingCircle();
            base.OnHidePopup(this.popupList.Popup, delegate {
                if (Aries.Common.AriesSingleton<AG.Protocol.GameButtonDataModel>.GetInstance().GetOpenStateById(AG.Protocol.GameButtonType.ArenaType))
                {
                    SingletonMonoBehaviour<HeaderCanvas>.Instance.ExecuteGvgUnblockAnime();
                }
                AriesCoroutine.Process(SingletonMonoBehaviour<HeaderCanvas>.Instance.ExecuteGuildButtonTapAnime(), delegate {
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                    this.StartCoroutine(RenvaNix.Core.Common.SingletonMonoBehaviour<ResourceFileDownloadManager>.Instance.DownloadResourceFileList(RenvaNix.Core.Common.SingletonMonoBehaviour<ResourceFileDownloadManager>.Instance.gvgResourceList, delegate {
                        this.isMiniTutorialFinished = true;
                    }));
                });
            }, null);
        }

        /// <summary>
        /// Closing the BGM mini-tutorial popup lets ExecuteInitialProcess continue to the
        /// announcement step.
        /// </summary>
        public void WhenBgmChangeMiniTutorialConvesationFinished()
        {
            base.OnHidePopup(this.popupList.Popup, delegate {
                this.isBgmMiniTutorialFinished = true;
            }, null);
        }

        private void TransitionToQuestPlayBattleController()
        {
            // Adds a fresh extension component on each call and starts the quest again from its
            // interrupted state.
            QuestOutBattleControllerExtension extension = base.gameObject.AddComponent<QuestOutBattleControllerExtension>();
            extension.TransitionToQuestSceneAsRestartFromDisconnect();
        }

        private void RetireQuest()
        {
            // The flag is set only in the success callback, so the startup chain resumes only
            // after the server accepts the retire.
            QuestOutBattleApi.UserQuestRetire(delegate (QuestOutBattleApi.UserQuestRetireRes res) {
                this.isQuestOpenFinished = true;
            }, null);
        }

        public override void OnClickCharacter(CharacterModel characterModel)
        {
            // Fetches the tapped character owner's profile and opens the profile scene with that
            // response. OnPressCharacter below does the same.
            ProfileApi.GetAliceTargetProfileData(characterModel.UserId, delegate (GetAliceProfileDataRes res) {
                ProfileTopController.InitialData data = new ProfileTopController.InitialData {
                    aliceProfileDataRes = res
                };
                this.OnTransitionSceneStart<ProfileTopController>(SceneType.ProfileTop.ToString(), data, null, TransitionTime);
            }, null);
        }

        public override void OnPressCharacter(CharacterModel characterModel)
        {
            ProfileApi.GetAliceTargetProfileData(characterModel.UserId, delegate (GetAliceProfileDataRes res) {
                ProfileTopController.InitialData data = new ProfileTopController.InitialData {
                    aliceProfileDataRes = res
                };
                this.OnTransitionSceneStart<ProfileTopController>(SceneType.ProfileTop.ToString(), data, null, TransitionTime);
            }, null);
        }

        /// <summary>
        /// Destroys the character figure's GameObject whenever this component is disabled,
        /// including when the scene unloads.
        /// </summary>
        private void OnDisable()
        {
            if (this.characterSpineShaderView != null)
            {
                UnityEngine.GameObject spineObject = this.characterSpineShaderView.gameObject;
                Destroy(spineObject);
                spineObject = null;
            }
        }

        /// <summary>
        /// Passed to Initialize. The reload after the after-login-bonus movie passes None.
        /// </summary>
        public class InitialData : BaseController.BaseInitialData
        {
            public MyPageController.MyPageTutorialType myPageTutorialType;
        }

        /// <summary>
        /// The numeric values match the DisplayType literals that ExecuteLoginBonusProcess uses to
        /// split the records.
        /// </summary>
        public enum DisplayType
        {
            Joined = 1,
            Independent = 2
        }

        /// <summary>
        /// None is the default, used when no InitialData is given. Clean and Quest come from
        /// InitialData or from the server's next tutorial id in LoadMyPageData.
        /// </summary>
        public enum MyPageTutorialType
        {
            None,
            Clean,
            Quest
        }
    }
}
