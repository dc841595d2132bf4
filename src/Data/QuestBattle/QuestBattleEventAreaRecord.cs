/*
 * An area's status in an event battle, as public fields; attributes is an array that stays null
 * until filled.
 */
using System;

using MsgPack.Serialization;


using RenvaNix.Core.Local;

using UnityEngine;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[MsgpackTypemap]
	[DumpAttribute]
	public class QuestBattleEventAreaRecord : RecordBase 
	{
		public int questAreaMstId;
		public int areaStatus;
		public int[] attributes;
	}
}
