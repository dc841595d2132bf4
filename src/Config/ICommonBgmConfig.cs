/*
 * Exposes background music shared across screens: SoundPlayData entries for fixed scenes, a list
 * of common tracks, and string track names grouped as first through final, with double section
 * values beside them.
 */
using RenvaNix.Manager.Sound;

namespace Alice.Config
{
    public interface ICommonBgmConfig
    {
        /// <summary>
        /// The full System.Collections.Generic name is needed because that namespace is not
        /// imported here.
        /// </summary>
        System.Collections.Generic.List<SoundPlayData> BgmCommon { get; }
        SoundPlayData BgmLogin { get; }
        SoundPlayData BgmGachaAnimation { get; }
        SoundPlayData BgmMyPage { get; }
        SoundPlayData BgmMyPage2 { get; }
        SoundPlayData BgmTutorial { get; }

        SoundPlayData BgmGvgSiege { get; }
        SoundPlayData BgmGvgSpecial { get; }
        SoundPlayData BgmGvgFourth { get; }
        SoundPlayData BgmGvgUltimateArt { get; }

        string[] BgmSheetName { get; }

        string EveBgmName{ get; }
        string[] FirstBgmName { get; }
        string[] SecondBgmName { get; }
        string[] ThirdBgmName { get; }
        string[] ForthBgmName { get; }
        string[] FinalBgmName { get; }
        string SiegeBgmName { get; }
        string RecoveryBgmName { get; }
        /// <summary>
        /// FirstSection to ThirdSection are single values; only FinalSection is an array.
        /// </summary>
        double FirstSection { get; }
        double SecondSection { get; }
        double ThirdSection { get; }
        double[] FinalSection { get; }
    }
}
