/*
 * Declares sounds used outside battle: result rank-up and its popup, drop reward opening, first
 * clear, mission and mission complete, and area, map and library map release.
 */
using RenvaNix.Manager.Sound;

namespace Alice.Config.QuestOutBattle
{
    public interface IQuestOutBattleSoundConfig
    {
        SoundPlayData SeQuestResultRankUp { get; }
        SoundPlayData SeQuestResultRankUpPopup { get; }
        SoundPlayData SeQuestResultOpenDropReward { get; }
        SoundPlayData SeQuestResultFirstClear { get; }
        SoundPlayData SeQuestResultMission { get; }
        SoundPlayData SeQuestResultMissionComplete { get; }
        SoundPlayData SeQuestAreaMenuAreaRelease { get; }
        SoundPlayData SeQuestAreaMenuMapRelease { get; }
        SoundPlayData SeQuestLibraryMenuMapRelease { get; }
    }

}
