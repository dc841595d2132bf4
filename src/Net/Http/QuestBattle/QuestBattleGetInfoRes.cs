/*
 * Response bundling one QuestBattleValue and one QuestBattleGeneralValue with six record arrays:
 * guild, member, enemyReward, enemySkill, card and art. The card array uses the same
 * QuestBattleCardRecord type as the current-deck and reload-deck responses.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetInfoRes : AppResBase
	{
		public QuestBattleValue questData;
		public QuestBattleGeneralValue general;
		public QuestBattleGuildRecord[] guild;
		public QuestBattleMemberRecord[] member;
		public QuestBattleEnemyRewardRecord[] enemyReward;
		public QuestBattleEnemySkillRecord[] enemySkill;
		public QuestBattleCardRecord[] card;
		public QuestBattleArtRecord[] art;
	}
}
