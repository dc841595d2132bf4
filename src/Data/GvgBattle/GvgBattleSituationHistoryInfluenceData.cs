/*
 * Bundles one battle history entry's situation changes (general, guild, member, art, counter flag,
 * siege and ultimate art data) under its history ID.
 */
using System;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	public class GvgBattleSituationHistoryInfluenceData
	{
		//総力戦履歴のデータID
		public int gvgHistoryId;
		public GvgBattleSituationGvgData gvgData;
		public GvgBattleSituationGeneralData general;
		public GvgBattleSituationGuildData[] guild;
		public GvgBattleSituationGuildMemberData[] member;
		public GvgBattleArtRecord[] art;
		public GvgBattleUltimateArtValue ultimateArt;
		public GvgBattleCounterFlagRecord[] counterFlag;
		public GvgBattleSiegeValue siege;
	}
}
