/*
 * Loads and plays background music for each screen. Every call resolves ICommonBgmConfig from
 * DefaultContainer and passes either a SoundPlayData entry or its cue sheet name to the
 * SoundManager singleton. The Load methods only load cue sheets and the Play methods only start
 * playback, so a caller loads a scene's sheet before playing it; the cue-name PlayNavigatorTalk
 * overload does both itself. No state is kept here: every member is static and reads the config
 * afresh.
 */
using System.Collections.Generic;
using Alice.Config;
using Alice.Data.OptionSetting;
using Aries.Common;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Manager.Bgm
{
    /**
 * @Class BgmManager
 * @Description BGM管理クラス Viewerから直接呼び出さないでください。
 */
    public class BgmManager
    {
        /// <summary>
        /// Passes the flag pair false, true to LoadCueSheet, the reverse of the true, false used by
        /// every other loader here.
        /// </summary>
        public static void LoadLogin()
        {
            SoundManager.Instance
                        .LoadCueSheet(DefaultContainer.Resolve<ICommonBgmConfig>().BgmLogin.cueSheetName, false, true);
        }

        public static void PlayLogin()
        {
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmLogin, false);
        }

        // Tutorial
        public static void LoadTutorial()
        {
            SoundManager.Instance.LoadCueSheet(DefaultContainer.Resolve<ICommonBgmConfig>().BgmTutorial.cueSheetName, true, false);
        }

        public static void PlayTutorial()
        {
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmTutorial, false);
        }

        // MyPage
        public static void LoadMyPage()
        {
            SoundManager.Instance.LoadCueSheet(DefaultContainer.Resolve<ICommonBgmConfig>().BgmMyPage.cueSheetName, true, false);
        }

        public static void PlayMyPage()
        {
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmMyPage, false);
        }

        // Common
        public static void PlayCommon()
        {
            // The saved option value picks which BgmCommon entry plays: an index of 2 plays the
            // third entry, and an index outside the list makes the list indexer throw.
            var bgmCommonConfigValue = BgmCommonConfigValue.GetBgmCommonConfigValue();
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmCommon[bgmCommonConfigValue.bgmCommonIndex], false);
        }

        // Gvg.
        public static void LoadGvg()
        {
            // Loads both the siege and special sheets in one call, so either Gvg track can follow;
            // PlayGvgSiege plays only the siege entry.
            SoundManager.Instance.LoadCueSheet(DefaultContainer.Resolve<ICommonBgmConfig>().BgmGvgSiege.cueSheetName, true, false);
            SoundManager.Instance.LoadCueSheet(DefaultContainer.Resolve<ICommonBgmConfig>().BgmGvgSpecial.cueSheetName, true, false);
        }

        public static void PlayGvgSiege()
        {
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmGvgSiege, false);
        }

        //----------------------------------------------------
        //  ギルド対抗戦/ビジュアルシーン専用BGM
        //----------------------------------------------------
        public static void PlayGvgFourth()
        {
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmGvgFourth, false);
        }

        public static void PlayGvgUltimateArt()
        {
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmGvgUltimateArt, false);
        }

        // Gacha
        public static void LoadGacha()
        {
            SoundManager.Instance.LoadCueSheet(DefaultContainer.Resolve<ICommonBgmConfig>().BgmGachaAnimation.cueSheetName, true, false);
        }

        public static void PlayGachaAnimation()
        {
            SoundManager.Instance.Play(DefaultContainer.Resolve<ICommonBgmConfig>().BgmGachaAnimation, false);
        }

        // NavigatorTalk: a talk line's bgm names a cue of the tutorial BGM sheet, where the navigator
        // talks; a line that clears the BGM stops it.
        public static void PlayNavigatorTalk(string cueName)
        {
            // Unlike the other Play methods, this loads the sheet itself and plays by sheet and
            // cue name, passing true rather than false as the last argument.
            var cueSheetName = DefaultContainer.Resolve<ICommonBgmConfig>().BgmTutorial.cueSheetName;
            SoundManager.Instance.LoadCueSheet(cueSheetName, true, false);
            SoundManager.Instance.Play(cueSheetName, cueName, true);
        }

        /// <summary>
        /// The parameterless overload handles a cleared BGM and stops all BGM rather than a single
        /// cue.
        /// </summary>
        public static void PlayNavigatorTalk()
        {
            StopBgmAll();
        }

        //全BGMの停止
        public static void StopBgmAll()
        {
            SoundManager.Instance.StopBgmAll();
        }

        /// <summary>
        /// Returns the config's BgmCommon list, the same list PlayCommon indexes into, so positions
        /// match the saved index.
        /// </summary>
        public static List<SoundPlayData> GetBgmCommonList()
        {
            return DefaultContainer.Resolve<ICommonBgmConfig>().BgmCommon;
        }
    }
}
