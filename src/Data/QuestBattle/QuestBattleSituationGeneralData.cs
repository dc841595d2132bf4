/*
 * Situation-wide time, the only value QuestBattleGeneralValue.LoadSituation copies.
 */
using System;
using RenvaNix.Core.Local;
using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	[MsgpackTypemap]
	public class QuestBattleSituationGeneralData
	{
		public DateTime time;
	}
}
