/*
 * Supplies the default sound effects for quest results and for the area and library menus outside
 * battle, as an IQuestOutBattleSoundConfig implementation. Every property is a getter that builds
 * a new SoundPlayData on each read, sets its cue sheet to "se_quest" and chooses one cue within
 * that sheet. No properties share a stored instance, so callers never see each other's changes,
 * and the class holds no state, so the properties can be read in any order.
 */
using RenvaNix.Manager.Sound;
namespace Alice.Config.QuestOutBattle
{
	public class QuestOutBattleSoundDefaultConfig : IQuestOutBattleSoundConfig
	{
		/// <summary>
		/// Each read returns a new object, so changing its fields affects only the caller's copy
		/// and never a later read.
		/// </summary>
		public SoundPlayData SeQuestResultRankUp
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@041";
				return soundPlayData;
			}
		}

		public SoundPlayData SeQuestResultRankUpPopup
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@008";
				return soundPlayData;
			}
		}

		public SoundPlayData SeQuestResultOpenDropReward
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@015";
				return soundPlayData;
			}
		}

		public SoundPlayData SeQuestResultFirstClear
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@016";
				return soundPlayData;
			}
		}

		public SoundPlayData SeQuestResultMission
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@013";
				return soundPlayData;
			}
		}

		public SoundPlayData SeQuestResultMissionComplete
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@040";
				return soundPlayData;
			}
		}

		public SoundPlayData SeQuestAreaMenuAreaRelease
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@017";
				return soundPlayData;
			}
		}

		/// <summary>
		/// Cue names are fixed literals, so pointing a property at another sound means editing only
		/// its cueName line, since all properties share the same sheet.
		/// </summary>
		public SoundPlayData SeQuestAreaMenuMapRelease
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@059";
				return soundPlayData;
			}
		}

		public SoundPlayData SeQuestLibraryMenuMapRelease
		{
			get
			{
				SoundPlayData soundPlayData = new SoundPlayData();
				soundPlayData.cueSheetName = "se_quest";
				soundPlayData.cueName = "se_quest@018";
				return soundPlayData;
			}
		}
	}
}
