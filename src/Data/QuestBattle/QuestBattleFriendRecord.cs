/*
 * A friend or guild member offered for a battle, with level, power and per-element card counts;
 * lastLoginTime and isGuild are plain integers.
 */
using System;
using RenvaNix.Core.Local;
using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[MsgpackTypemap]
	[DumpAttribute]
	public class QuestBattleFriendRecord : RecordBase
	{
		public int userId;
		public string name;
		public int characterMstId;
		public int leaderCardMstId;
		public int level;
		public int roleType;
		public int totalPower;
		public int fireCardNum;
		public int waterCardNum;
		public int windCardNum;
		public int lastLoginTime;
		public int isGuild;
	}
}
