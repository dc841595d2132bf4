using System.Collections.Generic;
using RenvaNix.Manager.Sound;

namespace Alice.Config
{
    /// <summary>
    /// BGM cues. The title BGM is on the built-in sheet (bgm_buildin, shipped with the app); the
    /// others are on downloaded sheets. The GvG arrays are indexed by the battle's sound type
    /// (0 or 1); the sections are seconds left in the battle at which the field BGM changes,
    /// kept in static fields so the debug options can move them. Every other getter builds a new
    /// value.
    /// </summary>
    public class CommonBgmConfig : ICommonBgmConfig
    {
        public static double firstSection = 240;
        public static double secondSection = 180;
        public static double thirdSection = 120;
        public static double[] finalSection = new double[] { 60, 60 };

        public CommonBgmConfig()
        {
        }

        public List<SoundPlayData> BgmCommon
        {
            get
            {
                return new List<SoundPlayData>
                {
                    new SoundPlayData("bgm_common", "bgm_common_001"),
                    new SoundPlayData("bgm_common", "bgm_common_002"),
                    new SoundPlayData("bgm_common", "bgm_common_003"),
                };
            }
        }

        public SoundPlayData BgmLogin { get { return new SoundPlayData("bgm_buildin", "bgm_title"); } }
        public SoundPlayData BgmGachaAnimation { get { return new SoundPlayData("bgm_gacha", "bgm_gacha_001"); } }
        public SoundPlayData BgmMyPage { get { return new SoundPlayData("bgm_common", "bgm_mypage_001"); } }
        public SoundPlayData BgmMyPage2 { get { return new SoundPlayData("bgm_common", "bgm_mypage_002"); } }
        public SoundPlayData BgmTutorial { get { return new SoundPlayData("bgm_tutorial", "bgm_tutorial_001"); } }
        public SoundPlayData BgmGvgSiege { get { return new SoundPlayData("bgm_gvg", "bgm_gvg_siege"); } }
        public SoundPlayData BgmGvgSpecial { get { return new SoundPlayData("bgm_gvg", "bgm_gvg_special"); } }
        public SoundPlayData BgmGvgFourth { get { return new SoundPlayData("bgm_gvg", "bgm_gvg_fourth"); } }
        public SoundPlayData BgmGvgUltimateArt { get { return new SoundPlayData("bgm_gvg", "bgm_gvg_ultimate_art"); } }

        public string[] BgmSheetName { get { return new string[] { "bgm_gvg", "bgm_gvg2" }; } }
        public string EveBgmName { get { return "bgm_gvg_eve"; } }
        public string[] FirstBgmName { get { return new string[] { "bgm_gvg_first", "bgm_gvg2_first" }; } }
        public string[] SecondBgmName { get { return new string[] { "bgm_gvg_second", "bgm_gvg2_second" }; } }
        public string[] ThirdBgmName { get { return new string[] { "bgm_gvg_third", "bgm_gvg2_third" }; } }
        public string[] ForthBgmName { get { return new string[] { "bgm_gvg_forth", "bgm_gvg2_forth" }; } }
        public string[] FinalBgmName { get { return new string[] { "bgm_gvg_final", "bgm_gvg2_final" }; } }
        public string SiegeBgmName { get { return "bgm_gvg_siege"; } }
        public string RecoveryBgmName { get { return "bgm_gvg_recovery"; } }

        public double FirstSection { get { return firstSection; } }
        public double SecondSection { get { return secondSection; } }
        public double ThirdSection { get { return thirdSection; } }
        public double[] FinalSection { get { return finalSection; } }
    }
}
