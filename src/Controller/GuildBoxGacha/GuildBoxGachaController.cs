/*
 * Runs the guild box gacha scene: it loads the gacha top and reward-count data, drives the
 * auto-rotating pickup carousel, executes a draw, plays the draw movie and then shows the result
 * and its claim or return flow. Start either jumps to the opening-movie scene on the first visit
 * or loads data through InitData and builds the view. A draw runs GachaExec, which calls the
 * server, reloads top data and starts the movie; Update polls the movie and calls
 * SetGachaResultview once it ends or is skipped. The shared fields gachaExecRes, type and
 * tempPresentRes carry one draw's result through the confirm and complete popups, so those popups
 * must follow the order exec, confirm, complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.Card;
using Alice.Data.OptionSetting;
using Alice.Data.GuildBoxGacha;
using Alice.EventHandler.Card;
using Alice.EventHandler.Common;
using Alice.EventHandler.GuildBoxGacha;
using Alice.Manager.Bgm;
using Alice.Manager.Common;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Net.Http.GuildBoxGacha;
using Alice.View.CardMerge;
using Alice.View.Common;
using Alice.View.Gacha;
using Alice.View.GuildBoxGacha;
using RenvaNix.Core.Delegate;
using UnityEngine;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Manager.ResourceFile;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.GuildBoxGacha
{
    /// <summary>
    /// GuildBoxガチャコントローラー
    /// </summary>
    public class GuildBoxGachaController : BaseController, ISwipeSurfaceEventHandler, IGuildBoxGachaEventHandler, ICardViewClickEventHandler, ICardViewPressEventHandler
    {
        /// <summary>
        /// The transition view owns the main page and its pickup carousel; most methods here stop
        /// or reset that carousel's pickup timer before or after showing other UI.
        /// </summary>
        [SerializeField] private Alice.View.GuildBoxGacha.GachaTransitionView gachaTransitionView;
        [SerializeField] private Animator sceneFadeAnimator;
        [SerializeField] private GameObject gachaMovieBackGround;
        [SerializeField] private CriManaMovieControllerForUI gachaMovieImage;
        [SerializeField] private string moviePath;
        [SerializeField] private GuildBoxGachaSSResultView guildBoxGachaSSResultView;
        [SerializeField] private GuildBoxGachaItemResultView guildBoxGachaItemResultView;
        [SerializeField] private GameObject beforeOPMovieBlackImageObject;

        /// <summary>
        /// Set once the draw movie starts playing, and cleared by SetGachaResultview; Update checks
        /// the movie status only while this is true.
        /// </summary>
        private bool isStartUnload;
        private GetGuildBoxGachaTopRes gachaTopRes;
        private GetGuildBoxGachaRewardDataRes gachaRewardDataRes;
        /// <summary>
        /// The current draw result, either from the exec API or built in Start from a pending temp
        /// present; the confirm popups and the temp-present update read its gainObject.
        /// </summary>
        private GetGuildBoxGachaExecRes gachaExecRes;
        /// <summary>
        /// Whether the player chose to get or to return the rare result; set by the confirm popup
        /// openers, sent to the server as an int, and read again when the complete popup is closed.
        /// </summary>
        private GuildBoxGachaSSConfirmPopUpView.GetCardType type;
        private Alice.View.GuildBoxGacha.GachaPickupView.GachaPickupType pickupType;
        /// <summary>
        /// Server answer to the get or return request; its success flag decides whether the
        /// complete popup opens, and its freeCoinNum is shown after a return.
        /// </summary>
        private GetGuildBoxUpdateTempPresentRes tempPresentRes;
        /// <summary>
        /// Card story master rows loaded once in Start and passed to the transition view on every
        /// initialize and every carousel flick.
        /// </summary>
        private IEnumerable<CardStoryMstModel> cardStoryMstModelList;

        private ICommonSeConfig soundConfig;
        /// <summary>
        /// Passed as is to the count reward list scene as its sprite table, keyed by int.
        /// </summary>
        private readonly Dictionary<int, UnityEngine.Sprite> rewardDataSprite = new Dictionary<int, UnityEngine.Sprite>();

        /// <summary>
        /// 生成
        /// </summary>
        public GuildBoxGachaController()
        {
        }

        /// <summary>
        /// CLEARトランジションを自動で挿入するかどうか
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }

        /// <summary>
        /// 戻るボタンのタイプを返す
        /// </summary>
        protected override BackType ViewBackType { get { return BackType.GuildBoxGacha; } }

        /// <summary>
        /// 起動時の処理
        /// </summary>
        protected override void Awake()
        {
            // The same first-transition flag that makes Start leave for the opening-movie scene;
            // the black image is switched on here, before base.Awake, only in that case.
            GuildGachaConfigValue2 value = GuildGachaConfigValue2.GetGuildGachaConfigValue();
            if (value.isFirstTransition)
            {
                this.beforeOPMovieBlackImageObject.SetActive(true);
            }

            base.Awake();
        }

        /// <summary>
        /// Startの処理
        /// </summary>
        /// <returns></returns>
        private IEnumerator Start()
        {
            // The transition mask stays up while the data loads; it is expected to be cleared by
            // the transition-in animation started in the InitData callback.
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            BgmManager.PlayCommon();
            // Resolved here and used later by SetGachaResultview to look up the result sound
            // effects.
            this.soundConfig = DefaultContainer.Resolve<ICommonSeConfig>();

            GuildGachaConfigValue2 value = GuildGachaConfigValue2.GetGuildGachaConfigValue();

            //ガチャOP動画を見ていない場合、再生する
            if (value.isFirstTransition == true)
            {
                // On the first visit the scene goes straight to the opening-movie scene and none
                // of the data loading below runs.
                RemoveCurrentQueueData();
                this.OnTransitionSceneStart(AppDefine.SceneType.GuildBoxGachaOP.ToString(), true);
                yield break;
            }

            // Must run before InitData's callback, because that callback resets the pickup timer
            // that this method initializes and stops.
            this.GenerateGachaTransitionView();
            this.cardStoryMstModelList = this.GetCardStoryMst();

            // Everything that needs the top response is done in this callback, which InitData
            // calls only after both the top and the reward data have arrived.
            StartCoroutine(InitData(() =>
            {
                this.gachaTransitionView.InitPickup(gachaTopRes);
                this.gachaTransitionView.InitializeView(gachaTopRes, cardStoryMstModelList);

                // A pending temp present means a rare result is still waiting for a get or return
                // choice, so the SS result view is opened again with a draw result rebuilt from
                // that present.
                if (this.gachaTopRes.tempPresentData != null)
                {
                    this.gachaExecRes = new GetGuildBoxGachaExecRes();

                    GuildBoxGachaGainObjectDataRecord gainObject = new GuildBoxGachaGainObjectDataRecord();
                    gainObject.objectId = gachaTopRes.tempPresentData.objectId;
                    gainObject.objectType = gachaTopRes.tempPresentData.objectType;
                    gainObject.num = gachaTopRes.tempPresentData.num;
                    gainObject.guildGachaTempPresentDataId = gachaTopRes.tempPresentData.guildGachaTempPresentDataId;
                    // Marked rare because only the SS result view, which offers get and return, is
                    // used for a pending present.
                    gainObject.isRare = true;
                    gainObject.remainReturnCount = gachaTopRes.tempPresentData.remainReturnCount;
                    this.gachaExecRes.gainObject = gainObject;

                    this.guildBoxGachaSSResultView.gameObject.SetActive(true);
                    this.guildBoxGachaSSResultView.Initialize(gachaExecRes);
                }
                else//ガチャ結果がない時だけタイマー起動
                {
                    // The carousel timer runs only when no result view covers the page; with a
                    // pending present it stays stopped until the result is closed.
                    gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();
                }
                // Needed because IsAutoTransition is false, so the scene starts its own
                // transition-in once the view is filled.
                this.StartTransitionInAnimation();
            }));
            yield break;
        }

        /// <summary>
        /// 表示に必要なデータ取得
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        protected IEnumerator InitData(Action callback)
        {
            // The two requests run one after the other because the reward request needs the
            // guildGachaMstId from the top response.
            gachaTopRes = null;
            bool isGetGachaTop = false;
            // On error a popup is shown and its close handler goes to the Mypage scene; the error
            // callback does not set isGetGachaTop, so this coroutine continues only after a
            // success response.
            GuildBoxGachaApi.GetGuildBoxGachaTop((res) =>
               {
                   gachaTopRes = res;
                   isGetGachaTop = true;
               }, (error) =>
               {
                   OnShowErrorPopup(error, () =>
                   {
                       this.OnTransitionSceneStart(AppDefine.SceneType.Mypage, true);
                   });
               });
            yield return new WaitUntil(() => isGetGachaTop);

            gachaRewardDataRes = null;
            bool isGetGachaReward = false;
            // The error handler here is OnShowErrorPopup with no scene change, and again only
            // success sets the flag that ends the wait below.
            GuildBoxGachaApi.GetGuildBoxGachaRewardData(gachaTopRes.gachaInfo.guildGachaMstId, (res) =>
            {
                gachaRewardDataRes = res;
                isGetGachaReward = true;
            }, OnShowErrorPopup);
            yield return new WaitUntil(() => isGetGachaReward);

            // Runs on the main thread inside the coroutine, after both responses are stored in
            // gachaTopRes and gachaRewardDataRes.
            callback();
            yield break;
        }

        /// <summary>
        /// ガチャのトランジション表示を作成
        /// </summary>
        protected void GenerateGachaTransitionView()
        {
            this.gachaTransitionView.gameObject.SetActive(true);
            // Registers the automatic flick as the timer's callback; the timer is stopped right
            // after so nothing rotates until Start resets it with data loaded.
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.Initialize(this.AutomaticGachaPickupViewFlick);
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();
        }

        /// <summary>
        /// 自動でピックアップビューを切り替える
        /// </summary>
        protected void AutomaticGachaPickupViewFlick()
        {
            // The swipe state is reset first so an automatic move behaves like a fresh swipe; it
            // then advances with isLeftFlick false, the same as a manual left swipe.
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.BoardSwipeSurfaceManager.ResetSwipe();
            this.OnGachaPickupViewFlick(false);
        }

        /// <summary>
        /// ガチャピックアップのスワイプ
        /// </summary>
        /// <param name="isLeftFlick">左にスワイプするか</param>
        private void OnGachaPickupViewFlick(bool isLeftFlick)
        {
            // Passes the current pickup list from the latest top response, so after a reload the
            // carousel uses the refreshed list.
            gachaTransitionView.OnGachaPickupViewFlick(isLeftFlick, gachaTopRes.gachaPickupList, this.cardStoryMstModelList);
        }

        /// <summary>
        /// Swipeの処理
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="surface"></param>
        public void OnSwipe(SwipeSurfaceManager.SwipeDirection direction, GameObject surface)
        {
            // A left swipe calls the flick with false and a right swipe with true; any other
            // direction is ignored. Manual swipes stop the auto timer, which is started again when
            // OnEnterState sees the transition state.
            if (direction == SwipeSurfaceManager.SwipeDirection.Left)
            {
                gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();
                this.OnGachaPickupViewFlick(false);
            }
            else if (direction == SwipeSurfaceManager.SwipeDirection.Right)
            {
                gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();
                this.OnGachaPickupViewFlick(true);
            }
        }

        /// <summary>
        /// Stateに入ったときの処理
        /// </summary>
        /// <param name="animator"></param>
        /// <param name="state"></param>
        /// <param name="layer"></param>
        public override void OnEnterState(Animator animator, AnimatorStateInfo state, int layer)
        {
            // Restarts the carousel timer each time the transition view reports that its animator
            // has entered its transition state.
            if (this.gachaTransitionView.IsTransitionState(state) == true)
            {
                gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();
            }
        }

        /// <summary>
        /// ポップアップを表示
        /// </summary>
        /// <param name="pagePopupName">ポップアップ名称</param>
        /// <param name="callback">Clearトランジション後に呼ばれるコールバック</param>
        public override void OnShowPopup(string pagePopupName, Action callback)
        {
            // Every popup opened through this override stops the carousel timer and puts up the
            // scene mask.
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            switch (pagePopupName)
            {
                // These two names are routed to the click handlers, which open the popup
                // themselves through base.OnShowPopup; other names go straight to the base class.
                case "GuildBoxGachaConfirmOKPopup":
                    this.OnGachaButtonClick();
                    break;
                case "HowToPlayGvgPopUp":
                    this.OnHowToPlayGvgButtonClick();
                    break;
                default:
                    base.OnShowPopup(pagePopupName, null);
                    break;
            }
        }

        public void OnGachaDetailButtonClick()
        {
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            // Only the Weapon pickup type opens a card detail popup, built from the card the main
            // page shows now; other values only stop the timer.
            switch (this.pickupType)
            {
                case Alice.View.GuildBoxGacha.GachaPickupView.GachaPickupType.Weapon:
                    CardModel cardModel = CardModelRepository.Instance.GetCardModel(this.gachaTransitionView.GachaMainPageView.CurrentCardMstId);
                    CardDetailPopupView.InitialData initialData = new CardDetailPopupView.InitialData(cardModel, CardDetailPopupView.CardDetailType.Gacha, null, null);
                    base.OnShowPopup("GuildBoxGachaCardDetailPopup", initialData, null);
                    break;
            }
        }

        public void OnGachaDetailCloseButtonClick()
        {
            // Closing the detail popup restarts the carousel that OnGachaDetailButtonClick
            // stopped.
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();
        }

        public void OnGachaContentListButtonClick()
        {
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            var data = new RewardItemListController.InitialData();
            // The reward item list scene receives only the current gacha id and loads its own data
            // from it.
            data.guildGachaMstId = this.gachaTopRes.gachaInfo.guildGachaMstId;
            this.OnTransitionSceneStart<RewardItemListController>(AppDefine.SceneType.RewardItemList.ToString(), data, null, TransitionTime);
        }

        public void OnGuildBoxGachaOpeningMovieClick()
        {
            // Goes to the opening-movie scene on demand, the same scene Start opens on the first
            // visit.
            this.OnTransitionSceneStart(AppDefine.SceneType.GuildBoxGachaOP.ToString(), true);
        }

        public void OnGachaButtonClick()
        {
            this.gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            // The confirm popup shows the price and the item count taken from the latest top
            // response.
            var data = new GuildBoxGachaConfirmPopupView.InitialData(this.gachaTopRes.gachaInfo.price, this.gachaTopRes.gachaInfo.itemNum);
            base.OnShowPopup("GuildBoxGachaConfirmOKPopup", data, null);
        }

        public void OnHowToPlayGvgButtonClick()
        {
            base.OnShowPopup("HowToPlayGvgPopUp", null);
        }

        public void OnGachaCountRewardButtonClick()
        {
            // Hands the already-loaded reward-count response and the sprite table to the list
            // scene, so it opens with the data this scene holds.
            GachaCountRewardListController.InitialData initialData = new GachaCountRewardListController.InitialData();

            //リストページへ移行マスク
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            initialData.gachaRewardDataRes = gachaRewardDataRes;
            initialData.gachaRewardSprite = rewardDataSprite;
            base.OnTransitionSceneStart<GachaCountRewardListController>(AppDefine.SceneType.GachaCountRewardList.ToString(), initialData, null, TransitionTime);
        }

        public void OnGachaPopupCancelButtonClick()
        {
            // Cancelling the draw confirm restarts the carousel stopped when the popup opened.
            gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();
        }

        public void OnGachaPopupOkButtonClick()
        {
            // The transition mask is hidden near the end of GachaExec, once the movie has started.
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            StartCoroutine(GachaExec());
        }

        /// <summary>
        /// ガチャ実行
        /// </summary>
        /// <returns></returns>
        private IEnumerator GachaExec()
        {
            bool isGachaExec = false;
            // Error handling matches InitData: a popup whose close goes to Mypage, and the flag is
            // set only on success.
            GuildBoxGachaApi.GetGuildBoxGachaExec(gachaTopRes.gachaInfo.guildGachaMstId, (result) =>
            {
                this.gachaExecRes = result;
                isGachaExec = true;
            }, (error) =>
            {
                OnShowErrorPopup(error, () =>
                {
                    this.OnTransitionSceneStart(AppDefine.SceneType.Mypage, true);
                });
            });
            yield return new WaitUntil(() => isGachaExec);

            // Top and reward data are reloaded before the movie so the draw count and the page
            // behind the movie already match the new state; CountReward and the complete handlers
            // later read the reloaded draw count.
            bool isRefresh = false;
            StartCoroutine(this.ReloadTopDataAfterGachaFinish(() =>
            {
                isRefresh = true;
            }));
            yield return new WaitUntil(() => isRefresh);

            // The timer is restarted here and stopped again by SetGachaResultview when the movie
            // finishes.
            gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();

            this.sceneFadeAnimator.SetTrigger("BlackFadeIn");
            this.gachaMovieImage.gameObject.SetActive(true);
            this.gachaMovieBackGround.gameObject.SetActive(true);
            // The movie file is read from the local resource path base; SetFile is given no
            // binder.
            this.gachaMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + "cri/GvGBoxGacha.usm");

            VolumeConfigValue value = VolumeConfigValue.GetVolumeConfigValue();
            // The movie is muted only when all three volumes are below 0.01; for example bgm 0, se
            // 0.005 and voice 0 mutes it, while voice at 0.5 leaves the volume as is.
            if (value.bgmVolume < 0.01f && value.seVolume < 0.01f && value.voiceVolume < 0.01f)
            {
                this.gachaMovieImage.player.SetVolume(0f);
            }

            this.gachaMovieImage.Play();
            // Set after Play so that Update starts polling the player only once playback has been
            // requested; BGM is stopped for the movie and restarted in SetGachaResultview.
            this.isStartUnload = true;
            BgmManager.StopBgmAll();
            EventMaskCanvas.Instance.Hide(MaskType.Transition);
            yield break;
        }

        //ガチャ結果の表示
        public void SkipMovie()
        {
            // Stopping the player makes its status Stop, which Update treats like PlayEnd, so a
            // skip leads to the same result display.
            this.gachaMovieImage.player.Stop();
        }

        private void Update()
        {
            //Playerの状態を取得
            if (isStartUnload)
            {
                // Polled every frame while isStartUnload is true; SetGachaResultview clears the
                // flag, so the result is shown once per draw.
                if (this.gachaMovieImage.player.status == CriMana.Player.Status.PlayEnd || this.gachaMovieImage.player.status == CriMana.Player.Status.Stop)
                {
                    SetGachaResultview();
                }
            }
        }

        private void SetGachaResultview()
        {
            UnityEngine.Debug.Log("SetGachaResultview()");
            gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.StopTimer();

            this.isStartUnload = false;
            this.gachaMovieImage.gameObject.SetActive(false);
            this.gachaMovieBackGround.gameObject.SetActive(false);

            BgmManager.PlayCommon();

            // A rare result opens the SS view, which offers get and return, with the SS sound; any
            // other result opens the item view with the reward-count value and the S sound.
            bool isRare = gachaExecRes.gainObject.isRare;
            if (isRare == true)
            {
                this.guildBoxGachaSSResultView.gameObject.SetActive(true);
                this.guildBoxGachaSSResultView.Initialize(gachaExecRes);
                SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(CommonSeType.SeGachaSSRarityPopup), false);
            }
            else
            {
                this.guildBoxGachaItemResultView.gameObject.SetActive(true);
                // CountReward gives the draw count when it matches a reward milestone and 0
                // otherwise, so the item view can show a milestone reward.
                this.guildBoxGachaItemResultView.Initialize(gachaExecRes, this.CountReward());
                SoundManager.Instance.Play(this.soundConfig.GetSoundPlayData(CommonSeType.SeGachaSRarityPopup), false);
            }
        }

        public void OnGachaResultOkButtonClick()
        {
            // The scene mask is shown and hidden within this one call, around closing both result
            // views and restarting the carousel.
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            gachaTransitionView.GachaMainPageView.GachaPickupView.GachaPickupTimerManager.ResetTimer();
            this.guildBoxGachaSSResultView.gameObject.SetActive(false);
            this.guildBoxGachaItemResultView.gameObject.SetActive(false);
            EventMaskCanvas.Instance.Hide(MaskType.Scene);
        }

        /// <summary>
        /// Same two-step load as InitData, plus refreshing the transition view with the new top
        /// data before calling back; callers wait on the callback.
        /// </summary>
        private IEnumerator ReloadTopDataAfterGachaFinish(Action callback)
        {
            bool isGetGachaTop = false;
            this.gachaTopRes = null;
            GuildBoxGachaApi.GetGuildBoxGachaTop((res) =>
            {
                this.gachaTopRes = res;
                isGetGachaTop = true;
            }, (error) =>
            {
                OnShowErrorPopup(error, () =>
                {
                    this.OnTransitionSceneStart(AppDefine.SceneType.Mypage, true);
                });
            });
            // As in InitData, only a success response sets the flag that lets the reward request
            // run.
            yield return new WaitUntil(() => isGetGachaTop);

            gachaRewardDataRes = null;
            bool isGetGachaReward = false;
            GuildBoxGachaApi.GetGuildBoxGachaRewardData(gachaTopRes.gachaInfo.guildGachaMstId, (res) =>
            {
                gachaRewardDataRes = res;
                isGetGachaReward = true;
            }, OnShowErrorPopup);
            yield return new WaitUntil(() => isGetGachaReward);
            // Refreshes the page view but not the pickup setup; InitPickup runs only in Start.
            gachaTransitionView.InitializeView(gachaTopRes, cardStoryMstModelList);
            callback();
            yield break;
        }

        public void OnGachaResultGetButtonClick()
        {
            this.OnGuildBoxGachaGetCardConfirmPopUpView();
        }

        public void OnGuildBoxGachaGetCardConfirmPopUpView()
        {
            // The chosen action is stored in type before the popup opens because GachaConfirmOk
            // and the complete handler read it after the player confirms.
            GuildBoxGachaSSConfirmPopUpView.InitialData data = new GuildBoxGachaSSConfirmPopUpView.InitialData(this.gachaExecRes, GuildBoxGachaSSConfirmPopUpView.GetCardType.GetCard);
            this.type = GuildBoxGachaSSConfirmPopUpView.GetCardType.GetCard;
            base.OnShowPopup("GuildBoxGachaSSConfirmPopUp", data, null);
        }

        public void OnGachaResultReturnButtonClick()
        {
            this.OnGuildBoxGachaReturnCardConfirmPopUpView();
        }

        public void OnGuildBoxGachaReturnCardConfirmPopUpView()
        {
            // Same popup as the get path, opened in return mode, with type set to ReturnCard.
            GuildBoxGachaSSConfirmPopUpView.InitialData data = new GuildBoxGachaSSConfirmPopUpView.InitialData(this.gachaExecRes, GuildBoxGachaSSConfirmPopUpView.GetCardType.ReturnCard);
            this.type = GuildBoxGachaSSConfirmPopUpView.GetCardType.ReturnCard;
            base.OnShowPopup("GuildBoxGachaSSConfirmPopUp", data, null);
        }

        public void OnGuildBoxGachaConfirmPopupOkButtonClick()
        {
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            // The scene mask raised here is hidden in GachaConfirmOk's reload callback on both the
            // success and the failure branch.
            StartCoroutine(GachaConfirmOk());
        }

        private IEnumerator GachaConfirmOk()
        {
            this.tempPresentRes = null;
            bool isTempPresent = false;
            // Uses the temp present id from the current draw result, which is either an exec
            // result or the one rebuilt in Start, and sends type as its int value.
            GuildBoxGachaApi.GetGuildBoxUpdateTempPresent(this.gachaExecRes.gainObject.guildGachaTempPresentDataId,
                (int)this.type,
                (res) =>
                {
                    tempPresentRes = res;
                    isTempPresent = true;
                },
                (error) =>
                {
                    // Only a success response sets isTempPresent, so the reload below runs only
                    // after the server answered.
                    OnShowErrorPopup(error);
                });

            yield return new WaitUntil(() => isTempPresent);

            // The reload happens before the success check so that gachaRewardDataRes holds the new
            // draw count that the complete handlers compare against milestones.
            StartCoroutine(this.ReloadTopDataAfterGachaFinish(() =>
            {
                // When success is false no complete popup opens; only the mask is removed.
                if (this.tempPresentRes.success == true)
                {
                    GuildBoxGachaSSCompletePopUpView.InitialData data = new GuildBoxGachaSSCompletePopUpView.InitialData(this.gachaExecRes, this.type);
                    base.OnShowPopup("GuildBoxGachaSSCompletePopUp", data, null);
                    EventMaskCanvas.Instance.Hide(MaskType.Scene);
                }
                else
                {
                    EventMaskCanvas.Instance.Hide(MaskType.Scene);
                }
            }));
            yield break;
        }

        public void OnGuildBoxGachaCompletePopupOkButtonClick()
        {
            // Dispatches on the action saved when the confirm popup was opened; with any other
            // type value nothing happens.
            if (this.type == GuildBoxGachaSSConfirmPopUpView.GetCardType.GetCard)
            {
                this.OnGachaResultGetComplete();
            }
            else if (this.type == GuildBoxGachaSSConfirmPopUpView.GetCardType.ReturnCard)
            {
                this.OnGachaResultReturnComplete();
            }
        }

        public int CountReward()
        {
            // Returns the drawNum of the first entry equal to the current drawCount, so a hit
            // always equals drawCount. For example drawCount 10 with drawNums 5, 10 and 20 returns
            // 10, while drawCount 7 returns 0.
            for (int i = 0; i < this.gachaRewardDataRes.rewardData.Length; i++)
            {
                if (this.gachaRewardDataRes.drawCount == this.gachaRewardDataRes.rewardData[i].drawNum)
                {
                    return this.gachaRewardDataRes.rewardData[i].drawNum;
                }
            }
            return 0;
        }

        public void OnGachaResultGetComplete()
        {
            // Only the first reward entry whose drawNum equals the current drawCount is used; the
            // break keeps a second matching entry from being shown.
            bool isRewardNow = false;//いま報酬を渡すか判定

            //報酬配布条件を満たしているかチェック
            for (int i = 0; i < this.gachaRewardDataRes.rewardData.Length; i++)
            {
                if (this.gachaRewardDataRes.drawCount == this.gachaRewardDataRes.rewardData[i].drawNum)
                {
                    isRewardNow = true;

                    this.guildBoxGachaSSResultView.OnGachaResultGetButtonClickGachaRewardView(this.gachaRewardDataRes.rewardData[i]);
                    break;
                }
            }

            //条件を満たしていなかったら通常のViewを開く
            if (isRewardNow == false)
            {
                // No milestone matches this draw count, so the plain get-result view is used.
                this.guildBoxGachaSSResultView.OnGachaResultGetButtonClickView();
            }
        }

        /// <summary>
        /// Mirrors OnGachaResultGetComplete for a return, also passing the free coin count from
        /// tempPresentRes, which GachaConfirmOk has set by this point.
        /// </summary>
        public void OnGachaResultReturnComplete()
        {
            bool isRewardNow = false;//いま報酬を渡すか判定

            //報酬配布条件を満たしているかチェック
            for (int i = 0; i < this.gachaRewardDataRes.rewardData.Length; i++)
            {
                if (this.gachaRewardDataRes.drawCount == this.gachaRewardDataRes.rewardData[i].drawNum)
                {
                    isRewardNow = true;

                    this.guildBoxGachaSSResultView.OnGachaResultReturnButtonClickGachaRewardView(tempPresentRes.freeCoinNum,
                                                                                                 this.gachaRewardDataRes.rewardData[i]);
                    break;
                }
            }

            //条件を満たしていなかったら通常のViewを開く
            if (isRewardNow == false)
            {
                // No milestone matches, so only the returned free coin count is shown.
                this.guildBoxGachaSSResultView.OnGachaResultReturnButtonClickView(tempPresentRes.freeCoinNum);
            }
        }

        /// <summary>
        /// カードのストーリーマスタ取得
        /// </summary>
        /// <returns></returns>
        private IEnumerable<CardStoryMstModel> GetCardStoryMst()
        {
            // All story master rows are loaded and passed to CheckMasterInfo before being returned
            // to Start.
            IEnumerable<CardStoryMstModel> cardStoryMstList = CardStoryMstModelRepository.Instance.GetAll();
            CheckMasterInfo(cardStoryMstList);
            return cardStoryMstList;
        }

        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // A master id of 0 means no card, so the press is ignored.
            if (cardMstId == 0) return;

            CardModel cardModel = CardModelRepository.Instance.GetCardModel(cardMstId);
            // Only weapon, protector and art cards open the detail scene; a press on any other
            // card type does nothing.
            if (cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector || cardModel.CardType == CardType.Art)
            {
                CardDetailController.InitialData initialData = new CardDetailController.InitialData();
                initialData.cardMstId = cardMstId;
                initialData.cardDataId = cardDataId;
                // The detail scene is opened additively with the story list limited, through the
                // transition that keeps this scene alive underneath.
                initialData.isAdditive = true;
                initialData.isLimitStory = true;

                this.OnAliveTransitionSceneStart<CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), initialData, TransitionTime);
            }
        }
    }
}
