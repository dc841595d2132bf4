/*
 * Pairs art influence entries with mode-change member entries for an art start. Nothing here sets
 * either array, so both are null until filled.
 */
using System;

using RenvaNix.Core.Local;

using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	public class QuestBattleStartArtData
	{
		public QuestBattleArtInfluenceData[] artInfluence;
		public QuestBattleModeChangeMemberData[] modeChangeMember;
	}
}
