/*
 * One art entry of a battle situation; QuestBattleArtRecord.LoadSituation copies it only into the
 * record whose guildDataId matches.
 */
using System;
using MsgPack.Serialization;

using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[MsgpackTypemap]
	[DumpAttribute]
	public class QuestBattleSituationArtData
	{
		public int artMstId;
		public int guildDataId;
		public int initiator;
		public string name;
		public DateTime startTime;
		public DateTime endTime;
	}
}
