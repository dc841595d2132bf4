/*
 * Member data for a mode change, read by the QuestBattleMemberRecord constructor that takes it and
 * carried in QuestBattleStartArtData. It holds questEnemyMstId and magic stats, but no character
 * or card ids.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	public class QuestBattleModeChangeMemberData
	{
		public int userId;
		public string name;
		public int guildDataId;
		public int roleType;
		public int memberRank;
		public int hp;
		public int questSp;
		public int attack;
		public int defence;
		public int magicAttack;
		public int magicDefence;
		public int maxHp;
		public int questEnemyMstId;
		public int modeType;
		public int maxModeChangeNum;
	}
}
