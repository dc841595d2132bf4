/*
 * Bundles a full battle situation for one questHistoryId: quest progress, a general time, and
 * arrays of guild, member and art entries. The general, guild, member and art parts each feed a
 * LoadSituation method on the matching type.
 */
using System;

using RenvaNix.Core.Local;

using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[MsgpackTypemap]
	[DumpAttribute]
	[Serializable]
	public class QuestBattleSituationHistoryInfluenceData
	{
		public int questHistoryId;
		public QuestBattleSituationQuestData questData;
		public QuestBattleSituationGeneralData general;
		public QuestBattleSituationGuildData[] guild;
		public QuestBattleSituationGuildMemberData[] member;
		public QuestBattleSituationArtData[] art;
	}
}
