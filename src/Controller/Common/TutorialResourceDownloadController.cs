/*
 * Runs the tutorial resource download scene. After the transition delay it starts the navigator
 * talk with no script list. It then runs two coroutines side by side: one downloads the resource
 * file behind a loading gauge, and the other waits for the talk to end. When the download
 * completes, the "bgm_gvg" cue sheet is loaded and the extension is told loading has finished.
 * When the talk ends, the scene moves to the tutorial movie with pattern1.
 */
namespace Alice.Controller.Common
{
    using Alice.Config;
    using Alice.Controller.Tutorial;
    using Alice.EventHandler.Common;
    using Alice.Manager.Bgm;
    using Alice.Manager.Common;
    using Alice.Net.Http.Tutorial;
    using Alice.View.Common;
    using Alice.View.Common.Popup;
    using Alice.View.Tips;
    using Aries.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using RenvaNix.Manager.Sound;

    /// <summary>
    /// チュートリアル：リソースダウンロードController.
    /// </summary>
    public class TutorialResourceDownloadController : BaseController , INavigatorTalkEventHandler
    {
        /// <summary>
        /// Assigned in startScene and used by both coroutine callbacks there.
        /// </summary>
        private NavigatorTalkControllerExtension naviExtension;

        /// <summary>
        /// ユーザー名.
        /// </summary>
        private string userName;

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
            StartCoroutine(startScene());
        }

        /// <summary>
        /// This scene reacts to no talk events; its flow is driven from startScene.
        /// </summary>
        public void OnNavigatorTalk(TalkEvent talkEvent)
        {
        }

        public void OnNavigatorTalkFinished()
        {
        }

        /// <summary>
        /// ステートに入った際に実行されるメソッドです.
        /// </summary>
        public override void OnEnterState(Animator animator, AnimatorStateInfo state, int layer)
        {
        }

        /// <summary>
        /// Waits on a local flag that the download's completion callback sets, then hides the gauge
        /// and runs callback.
        /// </summary>
        private IEnumerator DownloadResources(Action callback)
        {
            var isFinishResourceFile = false;

            // The gauge total is set to 2 and progress starts at 0 before the gauge appears.
            EventMaskCanvas.Instance.SetTotalLoadingCount(2);
            EventMaskCanvas.Instance.TotalLoading(0);
            EventMaskCanvas.Instance.ShowGauge(LoadingImageType.normal);

            // The callback's argument is ignored, so the wait ends whenever the download reports
            // completion, whatever its result.
            StartCoroutine(ResourceFileDownloadManager.Instance.DownloadResourceFile(false, tf => isFinishResourceFile = true, false));

            // WaitUntil checks the flag once per frame until the callback has run.
            yield return new WaitUntil(() => isFinishResourceFile);

            EventMaskCanvas.Instance.HideGauge();
            callback();
        }

        private void LoadCueSheet()
        {
            SoundManager.Instance.LoadCueSheet("bgm_gvg", true, false);
        }

        private IEnumerator startScene()
        {
            yield return new WaitForSeconds(TransitionTime);

            naviExtension = GetComponent<NavigatorTalkControllerExtension>();

            naviExtension.Initialize();

            // FinishLoading runs only after both the download and the cue sheet load are done.
            StartCoroutine(DownloadResources(() => {
                // シート読み込み
                LoadCueSheet();

                naviExtension.FinishLoading();
            }));

            // The scene change depends only on the talk ending, which runs in a separate coroutine
            // from the download.
            StartCoroutine(naviExtension.WaitEndNavigatorTalk(() =>
            {
                // The movie scene receives pattern1 and 0, with null and TransitionTime passed to
                // the transition.
                var data = new TutorialMovieController.InitialData(MoviePattern.pattern1, 0);
                OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), data, null,
                    TransitionTime);
            }));
        }
    }
}
