/*
 * Runs the tutorial gacha on top of the shared gacha animation controller. Start plays music and
 * the start sound, initializes master data, hides the rope swipe surface and runs two coroutines:
 * one speeds the gear animation up and back down on inspector timings, the other shows the start
 * object and then starts the navigator talk. When the talk ends, gacha data is loaded, the
 * tutorial series is made current and the ten-pull button is bound to the tutorial gacha master.
 * Confirming the pull calls the tutorial gacha API, switches to gacha music and creates the
 * pre-result animation controller when none exists yet. Confirming the results moves to the
 * tutorial name scene.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using Alice.Controller.Common;
using Alice.Controller.Gacha;
using Alice.EventHandler.Common;
using Alice.Config;
using Alice.Manager.Bgm;
using Alice.Manager.Se;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.Model.Gacha;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Gacha;
using Alice.View.Tutorial;
using Alice.Net;
using Alice.Net.Http.Gacha;
using Alice.Net.Http.Tutorial;
using Aries.Common;
using Aries.Http;
using Aries.GameLib;
using RenvaNix.Core.Common;
using RenvaNix.Config;
using View = Alice.View;
namespace Alice.Controller.Tutorial
{
    public class TutorialGachaController : GachaAnimationController, INavigatorTalkEventHandler
    {
        [SerializeField]
        private GameObject tutorialGachaStart;
        [SerializeField]
        private GameObject navigatorTalkParts;
        [SerializeField]
        private Animator tutorialGacha_gear_loop;
        /// <summary>
        /// Seconds between the start object appearing and the navigator talk starting.
        /// </summary>
        [SerializeField]
        [Header("ギシンとアンキが出るまでの待ち時間")]
        private float navigatorTalkPartsWaitTime;
        [SerializeField]
        [Header("歯車速くするまでの待ち時間")]
        private float gearLoopFastWaitTime;
        /// <summary>
        /// Seconds the gear stays fast before returning to normal speed, counted after
        /// gearLoopFastWaitTime has passed.
        /// </summary>
        [SerializeField]
        [Header("歯車速度戻すまでの待ち時間")]
        private float gearLoopWaitTime;
        [SerializeField]
        private GameObject pageFadeMask;
        /// <summary>
        /// The loaded series whose id matches this becomes currentGachaSeriesModel, while
        /// TutorialGachaMstId selects the master given to the ten-pull button.
        /// </summary>
        private const int TutorialGachaSeriesMstId = 2;
        private const int TutorialGachaMstId = 3;
        /// <summary>
        /// Found with GameObject.Find, so an active object with exactly this name must exist when
        /// the talk finishes, or the GetComponent call fails.
        /// </summary>
        const string TutorialGachaButtonName = "TenButtonsBackgroundImage";
        private NavigatorTalkControllerExtension naviExtension;
        private List<NavigatorTalkData> talkDataList = new List<NavigatorTalkData>
        {
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Gishin,
                 talkIndex = 0,
                 cueName = "cv_tutorial@001"
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Gishin,
                 talkIndex = 1,
                 cueName = "cv_tutorial@002"
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Anki,
                 talkIndex = 2,
                 cueName = "cv_tutorial@003"
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Anki,
                 talkMotion = TalkMotion.Laugh
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Gishin,
                 talkIndex = 3,
                 cueName = "cv_tutorial@004"
             }
        };
        

        protected override bool IsViewFooter
        {
            get
            {
                return false;
            }
        }

        protected override bool IsViewHeader
        {
            get
            {
                return false;
            }
        }

        protected override bool IsNeverSleep
        {
            get
            {
                return true;
            }
        }

        protected override bool IsAutoTransition
        {
            get
            {
                return true;
            }
        }

        void Start()
        {
            BgmManager.PlayTutorial();
            SeManager.PlayTutorialStart();
            InitMaster();
            ropeSwipeSurfaceManager.gameObject.SetActive(false);
            seConfig = DefaultContainer.Resolve<ICommonSeConfig>();
            bgmConfig = DefaultContainer.Resolve<ICommonBgmConfig>();
            tutorialGachaStart.SetActive(false);
            // The gear starts at normal speed; TutorialGachaGearLoop switches it to fast and back.
            tutorialGacha_gear_loop.SetBool("isFast", false);
            StartCoroutine(TutorialGachaGearLoop());
            StartCoroutine(TutorialStart());
        }

        private IEnumerator TutorialStart()
        {
            tutorialGachaStart.SetActive(true);
            yield return new WaitForSeconds(navigatorTalkPartsWaitTime);
            naviExtension = GetComponent<NavigatorTalkControllerExtension>();
            naviExtension.Initialize(talkDataList, true);
            yield return null;
        }

        private IEnumerator TutorialGachaGearLoop()
        {
            yield return new WaitForSeconds(gearLoopFastWaitTime);
            tutorialGacha_gear_loop.SetBool("isFast", true);
            yield return new WaitForSeconds(gearLoopWaitTime);
            tutorialGacha_gear_loop.SetBool("isFast", false);
        }


        public void OnNavigatorTalk(TalkEvent talkEvent)
        {

        }

        public void OnNavigatorTalkFinished()
        {
            // InitData runs first, and the top-info request is sent from its completion callback.
            StartCoroutine(
                InitData(
                    () =>
                    {
                        TutorialApi.GetGachaTopInfo((GetGachaTopRes GachaTopInfoRes) =>
                        {
                            // The Api mask covers the data setup below and is hidden at the end of
                            // this callback.
                            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
                            gachaModel = AriesSingleton<GachaModelRepository>.Instance.GetGachaModelList(GachaTopInfoRes);
                            gachaSeriesModelList = InitialLoadGachaData(GachaTopInfoRes);
                            GenerateGachaTransitionView("TutorialGachaPageContent");
                            // firstSeriesModel initializes the transition view, while the current
                            // series is the one matching TutorialGachaSeriesMstId; these can be
                            // different series, and the current one is null when no id matches.
                            var firstSeriesModel = gachaSeriesModelList.FirstOrDefault();
                            currentGachaSeriesModel = gachaSeriesModelList.Where(item => item.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId == TutorialGachaSeriesMstId).FirstOrDefault();
                            gachaGeneralView.GachaTransitionView.Initialize(firstSeriesModel, gachaModel, gachaMstContainer); //重要 初期化処理でこの詰め替えしたマスターデータがアトラス画像を参照するので代入してないとこける					
                            if (gachaGeneralView.GachaPageSubjectView != null)
                            {
                                gachaGeneralView.GachaPageSubjectView.SetReturnButton(true);
                            }
                            var gachaMstModel = AriesSingleton<GachaMstModelRepository>.Instance.GetByMstId(TutorialGachaMstId);
                            var tenButtonGameObject = GameObject.Find(TutorialGachaButtonName);
                            tenButtonGameObject.GetComponent<TutorialGachaButton>().SetMstModel(gachaMstModel);
                            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
                        },
                        OnShowErrorPopup);
                    }));
        }

        public override void OnGachaAllBooksResultConfirmClick()
        {
            //デフォルト（＝レンダリング順？）設定だと常にタブかまる最中に一瞬ポケットが表示される。黒幕を一番手前に。フェードはしない
            pageFadeMask.transform.SetSiblingIndex(10);
            
            BgmManager.PlayCommon();
            // Music switches back to the common track before moving to the tutorial name scene.
            OnTransitionSceneStart(AppDefine.SceneType.TutorialName, true);
        }

        public override void OnGachaButtonConfirmClick(GachaMstModel gachaMstModel, PopupView popupView)
        {
            // Both Scene and Transition masks are shown, but GachaExecPostProcessAdd hides only
            // Transition.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            TutorialApi.GachaExec(
            (TutorialApi.TutorialGachaExecRes res) =>
            {
                GachaExecPostProcess(res.gachaExecRes, popupView);
            },
            OnShowErrorPopup);
            // Music switches at once, without waiting for the API response.
            BgmManager.PlayGachaAnimation();
            // ReferenceEquals tests for a true null and bypasses Unity's destroyed-object
            // equality, so a destroyed but still referenced controller is not recreated; the
            // argument tells whether the gacha draws once.
            if (ReferenceEquals(gachaAnimationBeforeResultController, null))
            {
                GenerateGachaAnimationBeforeResultController(gachaMstModel.gachaMstRecord.repeatCount == 1);
            }
        }

        public override void GachaExecPostProcessAdd()
        {
            // Override hook that moves the transition view from pickup to result state and lifts
            // the Transition mask.
            gachaGeneralView.GachaTransitionView.SetAnimator(GachaTransitionView.GachaTransitionState.PickupToResult);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            // Uses a fixed 1.25 value for the transition sequence instead of TransitionTime.
            IEnumerator mainProcess = TransitionSequence(
                sceneName,
                isAdditive,
                1.25f);
            PreTransitionSequence(sceneName, mainProcess);
        }

    }
}
