/*
 * Member data received on joining a battle room, with identity, card, stats and mode fields; the
 * QuestBattleMemberRecord constructor that takes it copies it field by field.
 */
using System;

using RenvaNix.Core.Local;

using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[MsgpackTypemap]
	[DumpAttribute]
	public class QuestBattleJoinRoomMemberData
	{
		public int userId;
		public string name;
		public int guildDataId;
		public int characterMstId;
		public int cardMstId;
		public int roleType;
		public int memberRank;
		public int hp;
		public int questSp;
		public int attack;
		public int defence;
		public int magicAttack;
		public int magicDefence;
		public int maxHp;
		public int modeType;
		public int maxModeChangeNum;
	}
}
