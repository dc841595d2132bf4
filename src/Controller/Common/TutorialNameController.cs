/*
 * Runs the tutorial name-entry scene. After the transition delay, it gives a scripted list of
 * navigator lines to NavigatorTalkControllerExtension, and OnNavigatorTalk reacts to the event a
 * line carries. The NameInput event opens the name popup. When the name is submitted, it passes a
 * keyword filter and then goes to the server; on success the returned name is stored and the
 * paused talk resumes. The ReadyToStart event shows a button, and OnReadyToStart resumes the talk
 * again. When the talk finishes, the introduction parts get the stored name, and entering the
 * TutorialNameIntroductionEnd animator state starts the next scene, chosen by AppConfig.ts.
 */
namespace Alice.Controller.Common
{
    using Alice.Manager.Bgm;
    using Alice.Config;
    using System;
    using Alice.Model.Mst;
    using UnityEngine;
    using System.Collections.Generic;
    using Alice.View.Common.Popup;
    using QuaviNex;
    using System.Collections;
    using Alice.View.Tutorial;
    using Alice.Net.Http.Tutorial;
    using Aries.Http;
    using Alice.EventHandler.Tutorial;
    using UnityEngine.UI;
    using Alice.EventHandler.Common;
    using RenvaNix.Core.Common;
    using Alice.View.Common;
    using Alice.View.Common.SystemCanvas;

    /// <summary>
    /// チュートリアル：名前入力Controller.
    /// </summary>
    public class TutorialNameController : BaseController , INavigatorTalkEventHandler , ITutorialNameEventHandler
    {
        [SerializeField]
        private TutorialNameIntroductionParts tutorialNameIntroductionParts;
        /// <summary>
        /// Animator of the ready-to-start button; OnNavigatorTalk activates it for the ReadyToStart
        /// event, and OnReadyToStart fades it out with the "fadeOut" trigger.
        /// </summary>
        [SerializeField]
        private Animator readyToStartButtonParts;
        [SerializeField]
        private GameObject BeforeResultRootStart;
        /// <summary>
        /// OnReadyToStart disables both buttons, so further presses cannot resume the talk a second
        /// time.
        /// </summary>
        [SerializeField]
        private Button OKButton, OKButton2;

        /// <summary>
        /// Stays null until startScene's delay has elapsed, so ResumeTalk calls in this class rely
        /// on the talk having already started.
        /// </summary>
        private NavigatorTalkControllerExtension naviExtension;

        /// <summary>
        /// ユーザー名.
        /// </summary>
        private string userName;

        /// <summary>
        /// Script played by the navigator extension; the only two entries flagged isPause carry the
        /// NameInput and ReadyToStart events, and this class resumes each of them through
        /// ResumeTalk once the user acts.
        /// </summary>
        private List<NavigatorTalkData> talkDataList = new List<NavigatorTalkData>
        {
            new NavigatorTalkData ()
            {
                // The second entry has no talkIndex or cueName and sets only the Laugh motion.
                navigatorType = NavigatorType.Anki,
                talkIndex = 4,
                cueName = "cv_tutorial@005",
            },

            new NavigatorTalkData ()
            {
                navigatorType = NavigatorType.Anki,
                talkMotion = TalkMotion.Laugh,
            },

            new NavigatorTalkData ()
            {
                navigatorType = NavigatorType.Gishin,
                talkIndex = 5,
                cueName = "cv_tutorial@006",
            },

            new NavigatorTalkData ()
            {
                navigatorType = NavigatorType.Anki,
                talkIndex = 6,
                cueName = "cv_tutorial@007",
            },

            new NavigatorTalkData ()
            {
                navigatorType = NavigatorType.Gishin,
                talkIndex = 7,
                isPause = true,
                talkEvent = TalkEvent.NameInput,
                cueName = "cv_tutorial@008",
            },

            new NavigatorTalkData ()
            {
                navigatorType = NavigatorType.Anki,
                talkIndex = 8,
                isPause = true,
                talkEvent = TalkEvent.ReadyToStart,
                cueName = "cv_tutorial@009",
            },

            new NavigatorTalkData ()
            {
                navigatorType = NavigatorType.Anki,
                talkIndex = 9,
                talkEvent = TalkEvent.Understand,
                cueName = "cv_tutorial@010",
            },
        };

        /// <summary>
        /// フッターを表示するか.
        /// </summary>
        protected override bool IsViewFooter
        {
            get { return false; }
        }

        /// <summary>
        /// ヘッダーを表示するか.
        /// </summary>
        protected override bool IsViewHeader
        {
            get { return false; }
        }

        /// <summary>
        /// スリープしないかどうか.
        /// </summary>
        protected override bool IsNeverSleep
        {
            get { return true; }
        }

        /// <summary>
        /// Start.
        /// </summary>
        private void Start()
        {
            // BGM再生
            BgmManager.PlayTutorial();
            // startScene waits TransitionTime before it fetches the extension and starts the talk.
            StartCoroutine(startScene());
        }


        public void OnNavigatorTalk(TalkEvent talkEvent)
        {
            // Only NameInput and ReadyToStart are handled; Understand and any other event do
            // nothing here.
            switch (talkEvent)
            {
                case TalkEvent.NameInput:
                    // ユーザー名入力ポップアップ表示
                    OnShowPopup("TutorialInputNamePopup");
                    break;

                case TalkEvent.ReadyToStart:
                    readyToStartButtonParts.gameObject.SetActive(true);
                    break;
            }
        }

        public void OnNavigatorTalkFinished()
        {
            // userName holds the name the server returned in OnCompleteUserNameInput; it is still
            // null if the talk finishes without a successful save.
            tutorialNameIntroductionParts.Initialize(userName);
        }

        /// <summary>
        /// ユーザー名入力完了ボタン.
        /// </summary>
        public void OnCompleteUserNameInput(string userName)
        {
            // The scene mask blocks input during the asynchronous filter and server calls, and
            // each branch below hides it again.
            EventMaskCanvas.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            // A BLACK or ERROR result rejects the name; any other result is sent to the server.
            global::Aries.GameLib.KeywordFilter.FilterText(userName, result =>
            {
                switch (result)
                {
                    case QuaviNex.KeywordFilter.Result.BLACK:
                    case QuaviNex.KeywordFilter.Result.ERROR:
                        {
                        // 入力不可
                        OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData("由於含有不適當的文字，無法輸入。"));
                            // The name popup stays open, so the user can enter another name.
                            EventMaskCanvas.Instance.Hide(MaskType.Scene);
                            return;
                        }

                    default:
                        {
                            // Transport errors go to OnShowErrorPopup; an application-level
                            // failure comes back as res.success false.
                            TutorialApi.SetUserName(userName, (res) =>
                            {
                                if (res.success)
                                {
                                    // The parameter shadows the field, hence this.; the name
                                    // stored is the one the server returned, not the typed text.
                                    this.userName = res.userData.name;
                                    OnHidePopup(popupList.Popup);
                                    // Continues from the NameInput entry, which paused the talk.
                                    naviExtension.ResumeTalk();
                                    // Passes the user data returned by the server to the SDK.
                                    SDKMgr.Instance.onCreatRole(res.userData);
                                    EventMaskCanvas.Instance.Hide(MaskType.Scene);
                                }
                                else
                                {
                                    // Shows the server's message, and the name popup stays open
                                    // for a retry.
                                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData(res.message));
                                    EventMaskCanvas.Instance.Hide(MaskType.Scene);
                                }
                            }, OnShowErrorPopup);
                            break;
                        }
                }
            });
        }

        public void OnReadyToStart()
        {
            OKButton.interactable = false;
            OKButton2.interactable = false;
            readyToStartButtonParts.SetTrigger("fadeOut");
            // Continues from the ReadyToStart entry, which paused the talk.
            naviExtension.ResumeTalk();
        }

        /// <summary>
        /// ステートに入った際に実行されるメソッドです.
        /// </summary>
        public override void OnEnterState(Animator animator, AnimatorStateInfo state, int layer)
        {
            // Only the end of the introduction animation triggers a scene change.
            if (state.IsName("TutorialNameIntroductionEnd"))
            {
                // When true, the game goes to character selection and runs the system fade once
                // the transition starts; otherwise it goes to the resource download scene.
                if (AppConfig.ts)
                {
                    OnTransitionSceneStart(AppDefine.SceneType.TutorialCharacterSelection.ToString(), true, () =>
                    {
                        SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                    });
                }
                else
                {
                    OnTransitionSceneStart(AppDefine.SceneType.TutorialResourceDownload, true);
                }
            }
        }

        private IEnumerator startScene()
        {
            yield return new WaitForSeconds(TransitionTime);

            naviExtension = GetComponent<NavigatorTalkControllerExtension>();
            // The script list is handed over only after the transition delay, so no line plays
            // during the scene fade.
            naviExtension.Initialize(talkDataList, false);
        }
    }
}
