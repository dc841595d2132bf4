/*
 * Per-member snapshot within a situation, identified by userId and guildDataId.
 * QuestBattleMemberRecord.LoadSituation copies its effect levels, SP, HP, AI and auto flags and
 * modeType.
 */
using System;

using RenvaNix.Core.Local;

using MsgPack.Serialization;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	[MsgpackTypemap]
	public class QuestBattleSituationGuildMemberData
	{
		public int userId;
		public int guildDataId;
		public int hp;
		public int maxHp;
		public int questSp;
		public int questSpMax;
		public int modeType;
		public int isAi;
		public int isAuto;
		public int isNoDamage;
		public int attackEffectLevel;
		public int magicAttackEffectLevel;
		public int defenceEffectLevel;
		public int magicDefenceEffectLevel;
		public int enemyTargetMemberRank;
		public int ownTargetMemberRank;
	}
}
