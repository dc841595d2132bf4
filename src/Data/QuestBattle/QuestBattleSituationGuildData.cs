/*
 * Per-guild combo state in a situation; QuestBattleGuildRecord.LoadSituation copies both combo
 * fields, while guildDataId tells which guild it belongs to.
 */
using System;

using RenvaNix.Core.Local;

using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	[MsgpackTypemap]
	public class QuestBattleSituationGuildData
	{
		public int guildDataId;
		public int comboCount;
		public int comboCurrentUserId;
	}
}
