/*
 * Battle-wide values kept outside any table: start/end times, reflector server and room ids,
 * treasure counts, SP used and the chat room.
 */
using System;

using MsgPack.Serialization;
using RenvaNix.Core.Local;
using Aries.Chat;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	[MsgpackTypemap]
	public class QuestBattleGeneralValue : StoredValueBase
	{
		public DateTime time;
		public DateTime startTime;
		public DateTime endTime;
		public string reflectorServerId;
		public string roomId;
		public int clear;
		public int gainGoldTreasureNum;
		public int gainSilverTreasureNum;
		public int gainBronzeTreasureNum;
		public int attackMultiUsedSp;
		public int chargeUsedSp;
		public ChatRoom chatRoom;

		public void LoadSituation( QuestBattleSituationGeneralData data )
		{
			// Only time is refreshed from a situation; every other field keeps its current value.
			time = data.time;
		}
	}

}
