/*
 * An art's effect during a battle: which art, guild and users acted or were affected, its window
 * and value.
 */
using System;

using RenvaNix.Core.Local;

using Alice.Config.Battle;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	public class QuestBattleArtInfluenceData
	{
		/// <summary>
		/// actionFlag has a private getter, so outside code writes the raw int and reads it back
		/// only through ActionFlag, which casts it to the enum on each read.
		/// </summary>
		public ActionFlag ActionFlag { get { return ( ActionFlag )actionFlag; } }
		public int actionFlag { private get; set; }
		public int artMstId;
		public int guildDataId;
		public int artActionFlag;
		public string name;
		public DateTime startTime;
		public DateTime endTime;
		public int questHistoryId;
		public int actionUserId;
		public int receivedGuildDataId;
		public int receivedUserId;
		public int actionValue;
	}
}
