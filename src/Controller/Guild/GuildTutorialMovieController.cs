/*
 * Shows the list of guild tutorial movies and starts the chosen one. Start masks the screen, plays
 * the common music, waits a frame and runs the entry animation. A movie button starts a coroutine.
 * For the four arena movies, that coroutine first downloads the movie's resource file and waits
 * for it, then opens the tutorial movie scene. Going back leads to the guild top scene.
 */
using Alice.Config;
using Alice.Controller.Tutorial;
using Alice.EventHandler.Guild;
using Alice.Manager.Bgm;
using Alice.View.Common;
using Alice.View.Tutorial;
using Aries.Http.Util;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.Guild
{
    public class GuildTutorialMovieController : BaseGuildController, IGuildTutorialMovieEventHandler
    {
        [SerializeField]
        private GameObject guildTutorialMovieListObj;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        protected override Common.BaseController.BackType ViewBackType
        {
            get { return Common.BaseController.BackType.Guild; }
        }

        private IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);
            BgmManager.PlayCommon();

            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        public void OnClickTutorialMovieButton(MoviePattern tutorialMoviePattern)
        {
            this.StartCoroutine(this.OnClickTutorialMovieButtonCoroutine(tutorialMoviePattern));
        }

        /// <summary>
        /// Only the four GvG movie patterns need a download; any other pattern goes straight to the
        /// movie scene.
        /// </summary>
        private IEnumerator OnClickTutorialMovieButtonCoroutine(MoviePattern tutorialMoviePattern)
        {
            switch (tutorialMoviePattern)
            {
                case MoviePattern.GvGTutorialMovie1:
                case MoviePattern.GvGTutorialMovie2:
                case MoviePattern.GvGTutorialMovie3:
                case MoviePattern.GvGTutorialMovie4:
                    var isFinishResourceFile = false;
                    this.StartCoroutine(RenvaNix.Core.Common.SingletonMonoBehaviour<Manager.Common.ResourceFileDownloadManager>.Instance.DownloadMovieResourceFileByPattern(tutorialMoviePattern, () =>
                    {
                        isFinishResourceFile = true;
                    }));
                    // The download runs as its own coroutine, and this one waits until the
                    // completion callback sets the flag. For these patterns, the scene change
                    // starts only after the download has reported completion.
                    yield return new WaitUntil(() => isFinishResourceFile);
                    break;
                default:
                    break;
            }

            var initialData = new TutorialMovieController.InitialData(tutorialMoviePattern, 0);
            OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), initialData, null, TransitionTime);
        }

        /// <summary>
        /// Always returns to GuildTop, whatever the value of isAdditive.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            //Back to GuildTopScene in this scene
            Common.BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.GuildTop, true);
        }
    }
}
