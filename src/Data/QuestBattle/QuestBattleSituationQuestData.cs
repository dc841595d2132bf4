/*
 * Quest progress within a situation: current wave number and id, rarity flag, battle status,
 * result and continue count, all plain integers.
 */
using System;
using MsgPack.Serialization;

using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[MsgpackTypemap]
	[DumpAttribute]
	public class QuestBattleSituationQuestData
	{
		public int currentWaveNum;
		public int currentQuestWaveMstId;
		public int isRare;
		public int battleStatus;
		public int result;
		public int continueCount;
	}
}
