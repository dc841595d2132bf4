/*
 * Local row for the art a guild currently has running, keyed by guildDataId. LoadSituation
 * refreshes it from a server situation entry for the same guild.
 */
using System;
using MsgPack.Serialization;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	[MsgpackTypemap]
	public class QuestBattleArtRecord : RecordBase
	{
		[PrimaryKey]
		public int guildDataId { get; set; }
		public int artMstId { get; set; }
		public int initiator { get; set; }
		public string name { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }

		public void LoadSituation( QuestBattleSituationArtData situation )
		{
			// An entry for another guild leaves this record untouched, so every art entry can be
			// offered to every record; only the matching one applies.
			if( guildDataId != situation.guildDataId )
			{
				return;
			}
			// All fields except the key are overwritten, including initiator and both times.
			artMstId = situation.artMstId;
			name = situation.name;
			startTime = situation.startTime;
			endTime = situation.endTime;
			initiator = situation.initiator;
		}
	}
}
