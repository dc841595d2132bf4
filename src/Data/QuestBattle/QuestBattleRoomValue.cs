/*
 * Identifies the current battle's quest data, battle number and stage for the room.
 */
using MsgPack.Serialization;
using RenvaNix.Core.Local;
using System;

namespace Alice.Data.QuestBattle
{
	[MsgpackTypemap]
	[DumpAttribute]
	[Serializable]
	public class QuestBattleRoomValue : StoredValueBase
	{
		public int questDataId;
		public int battleNum;
		public int questStageMstId;
	}
}
