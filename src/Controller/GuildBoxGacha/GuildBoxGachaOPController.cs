/*
 * Plays an opening movie and then moves on to the guild box gacha top scene. Start covers the
 * screen with the transition mask, stops all BGM, stores the first-transition flag as false, and
 * loads and plays the movie. It then waits for the end of the frame before starting the
 * transition-in animation. While isStartUnload is set, Update polls the player. When the movie
 * ends or is stopped through SkipMovie, SetGachaResultview hides the movie and starts the scene
 * transition with a fade effect.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.Manager.Bgm;
using Alice.Model.Mst;
using Alice.View.Common;
using Aries.Common;
using System.Collections;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Manager.ResourceFile;

namespace Alice.Controller.GuildBoxGacha
{
    public class GuildBoxGachaOPController : BaseController, EventHandler.GuildBoxGacha.IGuildBoxGachaOPEventHandler
    {
        /// <summary>
        /// Movie component whose player is given the file, may be muted, and has its status polled
        /// every frame by Update.
        /// </summary>
        [SerializeField] CriManaMovieControllerForUI gachaMovieImage;
        /// <summary>
        /// True from the moment playback starts until the first frame in which Update sees the
        /// player ended or stopped.
        /// </summary>
        bool isStartUnload = false;
        protected override BackType ViewBackType
        {
            get { return BackType.GuildBoxGacha; }
        }

        protected override bool IsAutoTransition { get { return false; } }

        IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            BgmManager.StopBgmAll();
            // Called with the default argument, so the stored isFirstTransition flag is reset to
            // false each time this controller starts.
            SetGuildGachaConfigValue();

            OnGachaPopupOkButtonClick();
             
            // The transition-in animation begins only after the current frame has finished.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        void SetGuildGachaConfigValue(bool isFirstTransition = false)
        {
            // Read-modify-write of the stored config: only isFirstTransition changes, and every
            // other field is written back as it was read.
            var configValue = Data.GuildBoxGacha.GuildGachaConfigValue2.GetGuildGachaConfigValue();
            configValue.isFirstTransition = isFirstTransition;
            Data.GuildBoxGacha.GuildGachaConfigValue2.SetGuildGachaConfigValue(configValue);
        }

        public void OnGachaPopupOkButtonClick()
        {
            // The movie path is built from the resource manager's local base path plus a fixed
            // relative file name.
            var path = AriesSingleton<ResourceFileManager>.Instance.LocalPathBase + "cri/GvGBoxGachaOp.usm";
            gachaMovieImage.player.SetFile(null, path, CriMana.Player.SetMode.Append);


            var volumeConfigValue = Data.OptionSetting.VolumeConfigValue.GetVolumeConfigValue();

            // Mutes the movie only when all three volumes are below 0.01; for example, bgm 0, se 0
            // and voice 0.5 leave the movie volume unchanged.
            if (volumeConfigValue.bgmVolume < 0.01f && volumeConfigValue.seVolume < 0.01f &&
                volumeConfigValue.voiceVolume < 0.01f)
            {
                gachaMovieImage.player.SetVolume(0);
            }

            gachaMovieImage.Play();
            // Set after Play so that Update starts watching for the end of playback.
            isStartUnload = true;
        }

        public void SkipMovie()
        {
            // Stopping here makes Update see Status.Stop and run the same transition as a natural
            // end.
            gachaMovieImage.player.Stop();
            Debug.Log("gachaMovieImage.player.status:" + gachaMovieImage.player.status);
        }

        private void Update()
        {
            if (isStartUnload)
            {
                if (gachaMovieImage.player.status == CriMana.Player.Status.PlayEnd ||
                    gachaMovieImage.player.status == CriMana.Player.Status.Stop)
                {
                    SetGachaResultview();
                }
            }
        }

        void SetGachaResultview()
        {
            // Cleared first so that later Update frames do not start the transition again while it
            // is still running.
            isStartUnload = false;
            gachaMovieImage.gameObject.SetActive(false);

            OnTransitionSceneStart(AppDefine.SceneType.GuildBoxGachaTop.ToString(), true, () =>
            {
                SingletonMonoBehaviour<View.Common.SystemCanvas.SystemCanvas>.Instance.ExecuteFadeEffect();
            });
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            // Uses a fixed 1.25 duration and hands the coroutine to PreTransitionSequence instead
            // of starting it here.
            var coroutine = TransitionSequence(sceneName, isAdditive, 1.25f);
            PreTransitionSequence(sceneName, coroutine);
        }
    }
}
